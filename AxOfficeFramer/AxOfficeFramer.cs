/*
 * Forwards the framer control's COM source-interface events to .NET handlers. The COM side calls a
 * method on AxFramerControlEventMulticaster, which packs the arguments into one of the event
 * classes below and calls the matching Raise method on the parent AxFramerControl, passing the
 * parent as sender. For the three cancellable events, the cancel flag goes out inside the event
 * object and is copied back into the ref parameter once the raise returns, so the COM control sees
 * what the handlers chose. The delegates give the handler signatures, and the event classes hold
 * the data in public, writable fields.
 */
namespace AxOfficeFramer
{
	using System;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using Microsoft.Win32;
	
	/// <summary>
	///		Receives the control's source interface events and forwards them to the hosting control.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxFramerControlEventMulticaster : OfficeFramer._DFramerCtlEvents 
	{
		/// <summary>
		/// Set once by the constructor and used as both target and sender for every forwarded
		/// event; a null parent would throw on the first event.
		/// </summary>
		AxFramerControl parent;
		
		/// <summary>
		///		Creates a wrapper for the AxHost to expose the SourceInterface events to
		///		the user. This is created in AxHost.GetOcx() once the OCX is created and 
		///		casted into the SourceInterface.
		/// </summary>
		public AxFramerControlEventMulticaster(AxFramerControl parent) 
		{
			this.parent = parent;
		}

		public virtual void OnFileCommand(OfficeFramer.dsoFileCommandType item, ref bool cancel) 
		{
			// The incoming cancel value seeds e.cancel, so a cancel already set on the COM side
			// stays set unless a handler clears it.
			_DFramerCtlEvents_OnFileCommandEvent e 
				= new _DFramerCtlEvents_OnFileCommandEvent(item, cancel);
			parent.RaiseOnOnFileCommand(parent, e);
			// The copy-back must come after the raise. For example, cancel arrives false, a
			// handler sets e.cancel to true, and true is written to the ref parameter for the COM
			// caller.
			cancel = e.cancel;
		}
		
		public virtual void OnDocumentOpened(string file, object document) 
		{
			_DFramerCtlEvents_OnDocumentOpenedEvent e 
				= new _DFramerCtlEvents_OnDocumentOpenedEvent(file, document);
			parent.RaiseOnOnDocumentOpened(parent, e);
		}
		
		public virtual void OnDocumentClosed() 
		{
			// Events that carry no data get a new plain EventArgs on each call.
			EventArgs e = new EventArgs();
			parent.RaiseOnOnDocumentClosed(parent, e);
		}
		
		public virtual void OnActivationChange(bool fGoingActive) 
		{
			_DFramerCtlEvents_OnActivationChangeEvent e 
				= new _DFramerCtlEvents_OnActivationChangeEvent(fGoingActive);
			parent.RaiseOnOnActivationChange(parent, e);
		}
		
		public virtual void BeforeDocumentClosed(object document, ref bool cancel) 
		{
			// Works like OnFileCommand: cancel goes out in e and returns through the ref parameter
			// after the raise.
			_DFramerCtlEvents_BeforeDocumentClosedEvent e 
				= new _DFramerCtlEvents_BeforeDocumentClosedEvent(document, cancel);
			parent.RaiseOnBeforeDocumentClosed(parent, e);
			cancel = e.cancel;
		}
		
		public virtual void BeforeDocumentSaved(object document, string location, ref bool cancel) 
		{
			_DFramerCtlEvents_BeforeDocumentSavedEvent e 
				= new _DFramerCtlEvents_BeforeDocumentSavedEvent(document, location, cancel);
			parent.RaiseOnBeforeDocumentSaved(parent, e);
			// Copies back whatever e.cancel holds after the raise, letting handlers stop the save;
			// location is only passed along and is not read back.
			cancel = e.cancel;
		}
		
		public virtual void OnPrintPreviewExit() 
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnPrintPreviewExit(parent, e);
		}
		
		/// <summary>
		/// All four strings go through unchanged; there is no cancel, because this is only a
		/// notification.
		/// </summary>
		public virtual void OnSaveCompleted(object document, string docName, string fullFileLocation, string serverReturned) 
		{
			_DFramerCtlEvents_OnSaveCompletedEvent e 
				= new _DFramerCtlEvents_OnSaveCompletedEvent(document, docName, fullFileLocation, serverReturned);
			parent.RaiseOnOnSaveCompleted(parent, e);
		}
		
		public virtual void OnPrintCompleted() 
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnPrintCompleted(parent, e);
		}
	}



	/// <summary>
	/// Each handler receives the parent AxFramerControl as sender and the matching event object as
	/// e.
	/// </summary>
	public delegate void _DFramerCtlEvents_BeforeDocumentClosedEventHandler(object sender, _DFramerCtlEvents_BeforeDocumentClosedEvent e);
	public delegate void _DFramerCtlEvents_BeforeDocumentSavedEventHandler(object sender, _DFramerCtlEvents_BeforeDocumentSavedEvent e);
	public delegate void _DFramerCtlEvents_OnActivationChangeEventHandler(object sender, _DFramerCtlEvents_OnActivationChangeEvent e);
	public delegate void _DFramerCtlEvents_OnDocumentOpenedEventHandler(object sender, _DFramerCtlEvents_OnDocumentOpenedEvent e);
	public delegate void _DFramerCtlEvents_OnFileCommandEventHandler(object sender, _DFramerCtlEvents_OnFileCommandEvent e);
	public delegate void _DFramerCtlEvents_OnSaveCompletedEventHandler(object sender, _DFramerCtlEvents_OnSaveCompletedEvent e);
	
	/// <summary>
	///		Event representing the _DFramerCtlEvents_BeforeDocumentClosedEventHandler
	/// </summary>
	public class _DFramerCtlEvents_BeforeDocumentClosedEvent 
	{
		public object document;
		/// <summary>
		/// After handlers run, the multicaster reads this field back into the COM caller's ref
		/// parameter, so its value when the raise returns is the final answer.
		/// </summary>
		public bool cancel;
	
		public _DFramerCtlEvents_BeforeDocumentClosedEvent(object document, bool cancel) 
		{
			this.document = document;
			this.cancel = cancel;
		}
	}
	

	/// <summary>
	///		Event representing the _DFramerCtlEvents_BeforeDocumentSavedEventHandler
	/// </summary>
	public class _DFramerCtlEvents_BeforeDocumentSavedEvent 
	{
		public object document;
		public string location;
		/// <summary>
		/// Read back after the raise, as in the close event; changes to document or location are
		/// not returned.
		/// </summary>
		public bool cancel;
	
		public _DFramerCtlEvents_BeforeDocumentSavedEvent(object document, string location, bool cancel) 
		{
			this.document = document;
			this.location = location;
			this.cancel = cancel;
		}
	}
	

	/// <summary>
	///		Event representing the _DFramerCtlEvents_OnActivationChangeEventHandler
	/// </summary>
	public class _DFramerCtlEvents_OnActivationChangeEvent 
	{
		/// <summary>
		/// Holds the flag exactly as received from the COM event.
		/// </summary>
		public bool fGoingActive;
	
		public _DFramerCtlEvents_OnActivationChangeEvent(bool fGoingActive) 
		{
			this.fGoingActive = fGoingActive;
		}
	}
	

	/// <summary>
	///		Event representing the _DFramerCtlEvents_OnDocumentOpenedEventHandler
	/// </summary>
	public class _DFramerCtlEvents_OnDocumentOpenedEvent 
	{
		public string file;
		public object document;
	
		public _DFramerCtlEvents_OnDocumentOpenedEvent(string file, object document) 
		{
			this.file = file;
			this.document = document;
		}
	}
	

	/// <summary>
	///		Event representing the _DFramerCtlEvents_OnFileCommandEventHandler
	/// </summary>
	public class _DFramerCtlEvents_OnFileCommandEvent 
	{
		public OfficeFramer.dsoFileCommandType item;
		/// <summary>
		/// Read back after the raise to decide whether the file command goes ahead.
		/// </summary>
		public bool cancel;
	
		public _DFramerCtlEvents_OnFileCommandEvent(OfficeFramer.dsoFileCommandType item, bool cancel) 
		{
			this.item = item;
			this.cancel = cancel;
		}
	}
	

	/// <summary>
	///		Event representing the _DFramerCtlEvents_OnSaveCompletedEventHandler
	/// </summary>
	public class _DFramerCtlEvents_OnSaveCompletedEvent 
	{
		public object document;
		public string docName;
		public string fullFileLocation;
		/// <summary>
		/// Filled from the COM event's last argument and never read by the multicaster.
		/// </summary>
		public string serverReturned;
	
		public _DFramerCtlEvents_OnSaveCompletedEvent(object document, string docName, string fullFileLocation, string serverReturned) 
		{
			this.document = document;
			this.docName = docName;
			this.fullFileLocation = fullFileLocation;
			this.serverReturned = serverReturned;
		}
	}
}
