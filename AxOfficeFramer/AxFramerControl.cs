/*
 * Hosts a COM ActiveX control in Windows Forms through AxHost and forwards its properties, methods
 * and events to managed callers. AxHost creates the COM object from the class id given to the base
 * constructor. AttachInterfaces stores the typed interface in ocx, and CreateSink connects an
 * event sink to it; DetachSink breaks that connection. Each property and method that forwards to
 * ocx checks it first: BackColor and ForeColor fall back to base values, and every other member
 * throws InvalidActiveXStateException while it is null. Overloads that take only a leading
 * argument fill the remaining slots with Type.Missing and call through reflection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OfficeFramer;

namespace AxOfficeFramer
{
	/// <summary>
	/// DefaultEvent makes OnFileCommand the handler a designer generates on double-click. The Clsid
	/// attribute carries the same class id string as the constructor, so the two must change
	/// together.
	/// </summary>
	[DefaultEvent("OnFileCommand"), AxHost.Clsid("{82323931-7060-423b-9d06-ad1700706f1e}"), DesignTimeVisible(true)]
	public class AxFramerControl : AxHost
	{
		/// <summary>
		/// Typed COM interface of the hosted control. It stays null until AttachInterfaces
		/// succeeds. Every forwarding member tests it first, so a call made before the control
		/// exists, or after the cast failed, throws InvalidActiveXStateException rather than
		/// NullReferenceException.
		/// </summary>
		private OfficeFramer._FramerControl ocx;

		/// <summary>
		/// Sink object handed to the connection point in CreateSink, built with a reference back to
		/// this control. Holding it in a field keeps it reachable for as long as the connection
		/// lasts.
		/// </summary>
		private AxFramerControlEventMulticaster eventMulticaster;

		/// <summary>
		/// Connection to the control's _DFramerCtlEvents connection point, assigned in CreateSink
		/// and disconnected in DetachSink. It stays null if CreateSink threw before the assignment.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// Backing delegates for the nine public events. Each is null while nothing is subscribed.
		/// The add and remove accessors combine handlers into these fields, and the matching Raise
		/// method reads them.
		/// </summary>
		private _DFramerCtlEvents_OnFileCommandEventHandler _DFramerCtlEvents_Event_OnOnFileCommand;

		private _DFramerCtlEvents_OnDocumentOpenedEventHandler _DFramerCtlEvents_Event_OnOnDocumentOpened;

		/// <summary>
		/// OnDocumentClosed, OnPrintPreviewExit and OnPrintCompleted use plain EventHandler, so
		/// their subscribers receive only an EventArgs rather than a typed event object.
		/// </summary>
		private EventHandler _DFramerCtlEvents_Event_OnOnDocumentClosed;

		private _DFramerCtlEvents_OnActivationChangeEventHandler _DFramerCtlEvents_Event_OnOnActivationChange;

		private _DFramerCtlEvents_BeforeDocumentClosedEventHandler _DFramerCtlEvents_Event_OnBeforeDocumentClosed;

		private _DFramerCtlEvents_BeforeDocumentSavedEventHandler _DFramerCtlEvents_Event_OnBeforeDocumentSaved;

		private EventHandler _DFramerCtlEvents_Event_OnOnPrintPreviewExit;

		private _DFramerCtlEvents_OnSaveCompletedEventHandler _DFramerCtlEvents_Event_OnOnSaveCompleted;

		private EventHandler _DFramerCtlEvents_Event_OnOnPrintCompleted;

		/// <summary>
		/// Browsable(false) keeps this out of the property grid, and
		/// DesignerSerializationVisibility.Hidden stops the designer from emitting an assignment in
		/// generated code. The document is returned as a plain object exactly as the control hands
		/// it over.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65538)]
		public virtual object ActiveDocument
		{
			// The null check comes first because ocx is assigned only once the ActiveX control
			// exists. The exception names the property and the kind of access, so a failing call
			// can be identified from the message alone.
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ActiveDocument", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ActiveDocument;
			}
		}

		/// <summary>
		/// Caption shows in the property grid, but like the other settings here it is hidden from
		/// designer serialization, so the designer writes no assignment for it into generated code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65546)]
		public virtual string Caption
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Caption;
			}
			// The value goes straight to the COM property and no local copy is kept, so the getter
			// always asks the control rather than returning what was last set here.
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Caption = value;
			}
		}

		/// <summary>
		/// Boolean switch forwarded unchanged; no validation or caching happens on this side.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65547)]
		public virtual bool Titlebar
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Titlebar", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Titlebar;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Titlebar", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Titlebar = value;
			}
		}

		/// <summary>
		/// Same direct pass-through as Titlebar, and it also throws when ocx is null, in either
		/// direction.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65548)]
		public virtual bool Toolbars
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Toolbars", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Toolbars;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Toolbars", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Toolbars = value;
			}
		}

		/// <summary>
		/// Hidden from the property grid, so this can only be read or changed from code, and only
		/// once the control exists.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65549)]
		public virtual bool ModalState
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ModalState", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ModalState;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ModalState", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ModalState = value;
			}
		}

		/// <summary>
		/// Takes the dsoBorderStyle enum from the interop assembly. The value is passed as is, so
		/// an integer cast to the enum reaches the control without any range check here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-504)]
		public virtual dsoBorderStyle BorderStyle
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.BorderStyle;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.BorderStyle = value;
			}
		}

		/// <summary>
		/// The COM side stores colors as OLE color integers, marked by ComAliasName System.UInt32.
		/// GetColorFromOleColor and GetOleColorFromColor convert on every get and set. For example,
		/// Color.FromArgb(255, 0x12, 0x34, 0x56) becomes 0x563412, with red in the low byte. The
		/// alpha channel is not carried, so a translucent color comes back opaque.
		/// </summary>
		[ComAliasName("System.UInt32"), DispId(-503), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Color BorderColor
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("BorderColor", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return AxHost.GetColorFromOleColor(this.ocx.BorderColor);
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("BorderColor", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.BorderColor = AxHost.GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Unlike most properties, BackColor never throws for a missing control. Reads and writes
		/// fall back to the value the base class keeps, which lets a designer or form set it before
		/// the ActiveX object exists.
		/// </summary>
		[DispId(-501), ComAliasName("System.UInt32"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(true)]
		public override Color BackColor
		{
			get
			{
				// PropsValid is AxHost's own check that the control's properties can be read. When
				// it is false, or ocx is null, the base value is returned instead of querying the
				// control.
				if (this.ocx != null && base.PropsValid())
				{
					return AxHost.GetColorFromOleColor(this.ocx.BackColor);
				}
				return base.BackColor;
			}
			set
			{
				// Storing in the base class first means the color is kept on this side even while
				// ocx is still null.
				base.BackColor = value;
				// When the control exists, the same color is also pushed to it, converted to an
				// OLE color.
				if (this.ocx != null)
				{
					this.ocx.BackColor = AxHost.GetOleColorFromColor(value);
				}
			}
		}

		/// <summary>
		/// Follows the same fallback pattern as BackColor: reads come from the control only when it
		/// exists and its properties are valid.
		/// </summary>
		[Browsable(true), ComAliasName("System.UInt32"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-513)]
		public override Color ForeColor
		{
			get
			{
				if (this.ocx != null && base.PropsValid())
				{
					return AxHost.GetColorFromOleColor(this.ocx.ForeColor);
				}
				return base.ForeColor;
			}
			// The base class always receives the value; the control gets it only if ocx is already
			// set.
			set
			{
				base.ForeColor = value;
				if (this.ocx != null)
				{
					this.ocx.ForeColor = AxHost.GetOleColorFromColor(value);
				}
			}
		}

		/// <summary>
		/// Converted like BorderColor. Unlike BackColor, it throws when the control is absent
		/// instead of falling back.
		/// </summary>
		[ComAliasName("System.UInt32"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65552)]
		public virtual Color TitlebarColor
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TitlebarColor", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return AxHost.GetColorFromOleColor(this.ocx.TitlebarColor);
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TitlebarColor", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.TitlebarColor = AxHost.GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Same conversion and null handling as TitlebarColor; the two colors are set
		/// independently.
		/// </summary>
		[ComAliasName("System.UInt32"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65553)]
		public virtual Color TitlebarTextColor
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TitlebarTextColor", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return AxHost.GetColorFromOleColor(this.ocx.TitlebarTextColor);
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TitlebarTextColor", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.TitlebarTextColor = AxHost.GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Forwarded directly; the wrapper keeps no record of whether the menu bar was turned on.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65555)]
		public virtual bool Menubar
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Menubar", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Menubar;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Menubar", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Menubar = value;
			}
		}

		/// <summary>
		/// String pass-through in both directions; null or empty values reach the control
		/// unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65556)]
		public virtual string HostName
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HostName", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.HostName;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HostName", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.HostName = value;
			}
		}

		/// <summary>
		/// Read-only and fetched from the control on every access, so it reflects whatever document
		/// the control holds at that moment.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65557)]
		public virtual string DocumentFullName
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DocumentFullName", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.DocumentFullName;
			}
		}

		/// <summary>
		/// Read-only. The wrapper offers no setter, so any change to this state comes from the
		/// control's own operations.
		/// </summary>
		[DispId(65561), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual bool IsReadOnly
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("IsReadOnly", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.IsReadOnly;
			}
		}

		/// <summary>
		/// Fetched fresh on each read. It can change between two reads without any call through
		/// this wrapper, for example after editing inside the hosted document.
		/// </summary>
		[DispId(65562), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual bool IsDirty
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("IsDirty", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.IsDirty;
			}
		}

		/// <summary>
		/// Hidden from the property grid and designer serialization; it is set only from code and
		/// goes straight to the control.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65563)]
		public virtual bool LockServer
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("LockServer", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.LockServer;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("LockServer", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.LockServer = value;
			}
		}

		/// <summary>
		/// Enum value passed through untouched. Its meaning and valid combinations are decided by
		/// the control, not checked here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65566)]
		public virtual dsoActivationPolicy ActivationPolicy
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ActivationPolicy", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ActivationPolicy;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ActivationPolicy", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ActivationPolicy = value;
			}
		}

		/// <summary>
		/// Same enum pass-through as ActivationPolicy, using the dsoFrameHookPolicy type.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65567)]
		public virtual dsoFrameHookPolicy FrameHookPolicy
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FrameHookPolicy", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FrameHookPolicy;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FrameHookPolicy", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FrameHookPolicy = value;
			}
		}

		/// <summary>
		/// Boolean forwarded as is, with the usual InvalidActiveXStateException before the control
		/// exists.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65568)]
		public virtual bool MenuAccelerators
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MenuAccelerators", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MenuAccelerators;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MenuAccelerators", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MenuAccelerators = value;
			}
		}

		/// <summary>
		/// Only forwards the flag. The event fields and Raise methods in this class do not consult
		/// it, so any filtering of events happens inside the control.
		/// </summary>
		[DispId(65569), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual bool EventsEnabled
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EventsEnabled", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.EventsEnabled;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EventsEnabled", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.EventsEnabled = value;
			}
		}

		/// <summary>
		/// Read-only string taken from the control each time; nothing is cached on this side.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65570)]
		public virtual string DocumentName
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DocumentName", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.DocumentName;
			}
		}

		/// <summary>
		/// Read-only yet browsable, so the property grid can display it. Reading it in the designer
		/// throws if the control was not created.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65571)]
		public virtual string OCXFileVersion
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("OCXFileVersion", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.OCXFileVersion;
			}
		}

		/// <summary>
		/// Read from the control on each call; the wrapper neither waits on this state nor caches
		/// it.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65572)]
		public virtual bool IsControlReady
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("IsControlReady", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.IsControlReady;
			}
		}

		/// <summary>
		/// Integer forwarded without range checks, so zero or negative values reach the control as
		/// given.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65573)]
		public virtual int BufferSizeInKB
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("BufferSizeInKB", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.BufferSizeInKB;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("BufferSizeInKB", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.BufferSizeInKB = value;
			}
		}

		[Browsable(false), DispId(65574), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual dsoDocumentType DocumentType
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DocumentType", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.DocumentType;
			}
		}

		/// <summary>
		/// Integer forwarded as is. Whatever status code the control treats as success is compared
		/// inside the control, not here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65575)]
		public virtual int HttpStatusCodeSuccess
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HttpStatusCodeSuccess", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.HttpStatusCodeSuccess;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HttpStatusCodeSuccess", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.HttpStatusCodeSuccess = value;
			}
		}

		/// <summary>
		/// Like BufferSizeInKB, the limit is sent unchanged and any enforcement happens in the
		/// control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65576)]
		public virtual int MaxUploadSizeInKB
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MaxUploadSizeInKB", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MaxUploadSizeInKB;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MaxUploadSizeInKB", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MaxUploadSizeInKB = value;
			}
		}

		/// <summary>
		/// Boolean pass-through, independent of IsUrlUTF8; each flag is set separately.
		/// </summary>
		[DispId(65577), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsContentUTF8
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("IsContentUTF8", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.IsContentUTF8;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("IsContentUTF8", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.IsContentUTF8 = value;
			}
		}

		/// <summary>
		/// Boolean pass-through for the URL side, set separately from IsContentUTF8.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65578)]
		public virtual bool IsUrlUTF8
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("IsUrlUTF8", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.IsUrlUTF8;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("IsUrlUTF8", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.IsUrlUTF8 = value;
			}
		}

		/// <summary>
		/// Hidden from the grid and designer; the flag is stored only in the control.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65579)]
		public virtual bool DeleteURLDocAfterClosed
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DeleteURLDocAfterClosed", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.DeleteURLDocAfterClosed;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DeleteURLDocAfterClosed", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.DeleteURLDocAfterClosed = value;
			}
		}

		/// <summary>
		/// Read-only flag fetched from the control each time it is read.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65580)]
		public virtual bool IsWPSObject
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("IsWPSObject", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.IsWPSObject;
			}
		}

		/// <summary>
		/// Read-only string from the control. This and the three properties after it each make
		/// their own COM call, so reading all four means four round trips.
		/// </summary>
		[Browsable(false), DispId(65581), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string ObjectCLSIDString
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ObjectCLSIDString", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ObjectCLSIDString;
			}
		}

		[Browsable(false), DispId(65582), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string ObjectProgIDString
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ObjectProgIDString", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ObjectProgIDString;
			}
		}

		/// <summary>
		/// Read-only, returned exactly as the control reports it.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65583)]
		public virtual string ObjectOriginalCLSIDString
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ObjectOriginalCLSIDString", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ObjectOriginalCLSIDString;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65584)]
		public virtual string ObjectOriginalProgIDString
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ObjectOriginalProgIDString", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ObjectOriginalProgIDString;
			}
		}

		/// <summary>
		/// Read-only string from the control; the wrapper does no parsing of its contents.
		/// </summary>
		[DispId(65585), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string WPSVersionStringInReg
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("WPSVersionStringInReg", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.WPSVersionStringInReg;
			}
		}

		[DispId(65586), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string OfficeVersionStringInReg
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("OfficeVersionStringInReg", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.OfficeVersionStringInReg;
			}
		}

		/// <summary>
		/// Plain integer forwarded unchanged; this wrapper defines no named values for it.
		/// </summary>
		[DispId(65587), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int WordDisplayAlerts
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("WordDisplayAlerts", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.WordDisplayAlerts;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("WordDisplayAlerts", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.WordDisplayAlerts = value;
			}
		}

		/// <summary>
		/// Same integer pass-through as WordDisplayAlerts, kept as a separate setting.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65588)]
		public virtual int ExcelDisplayAlerts
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ExcelDisplayAlerts", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ExcelDisplayAlerts;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ExcelDisplayAlerts", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ExcelDisplayAlerts = value;
			}
		}

		/// <summary>
		/// Integer forwarded as is, with no mapping to an enum on this side.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65589)]
		public virtual int ExcelAskToUpdateLinks
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ExcelAskToUpdateLinks", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ExcelAskToUpdateLinks;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ExcelAskToUpdateLinks", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ExcelAskToUpdateLinks = value;
			}
		}

		/// <summary>
		/// Boolean pass-through that the control alone interprets.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65590)]
		public virtual bool SaveXlsWithETAPIWhenOpenedByWPS
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SaveXlsWithETAPIWhenOpenedByWPS", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SaveXlsWithETAPIWhenOpenedByWPS;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SaveXlsWithETAPIWhenOpenedByWPS", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.SaveXlsWithETAPIWhenOpenedByWPS = value;
			}
		}

		/// <summary>
		/// Read and write pass-through, hidden from the grid; null or empty strings are not
		/// filtered here.
		/// </summary>
		[DispId(65591), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string URLDocumentName
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("URLDocumentName", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.URLDocumentName;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("URLDocumentName", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.URLDocumentName = value;
			}
		}

		/// <summary>
		/// Hidden from the property grid and from designer serialization, so the designer writes no
		/// value for it into generated code. It is set at run time and goes straight to the
		/// control.
		/// </summary>
		[Browsable(false), DispId(65592), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string OCXKey
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("OCXKey", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.OCXKey;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("OCXKey", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.OCXKey = value;
			}
		}

		/// <summary>
		/// Same hidden string pass-through as OCXKey.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(65593)]
		public virtual string OCXDomain
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("OCXDomain", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.OCXDomain;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("OCXDomain", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.OCXDomain = value;
			}
		}

		/// <summary>
		/// Hidden string pass-through like OCXKey and OCXDomain.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65616)]
		public virtual string OCXUser
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("OCXUser", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.OCXUser;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("OCXUser", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.OCXUser = value;
			}
		}

		/// <summary>
		/// Boolean forwarded to the control; the wrapper's Caption getter still returns whatever
		/// the control reports.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65617)]
		public virtual bool AppendDocNameInTitle
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AppendDocNameInTitle", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AppendDocNameInTitle;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AppendDocNameInTitle", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AppendDocNameInTitle = value;
			}
		}

		/// <summary>
		/// Hidden flag stored only in the control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(65618)]
		public virtual bool DoNotShowPropDlgWhenOpenedFromURL
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DoNotShowPropDlgWhenOpenedFromURL", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.DoNotShowPropDlgWhenOpenedFromURL;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DoNotShowPropDlgWhenOpenedFromURL", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.DoNotShowPropDlgWhenOpenedFromURL = value;
			}
		}

		/// <summary>
		/// Settable pass-through, hidden from the grid; this and the XLSX and PPTX flags are
		/// independent booleans.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65619), Browsable(false)]
		public virtual bool IsWPSSupportSaveDOCX
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("IsWPSSupportSaveDOCX", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.IsWPSSupportSaveDOCX;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("IsWPSSupportSaveDOCX", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.IsWPSSupportSaveDOCX = value;
			}
		}

		[Browsable(false), DispId(65620), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsWPSSupportSaveXLSX
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("IsWPSSupportSaveXLSX", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.IsWPSSupportSaveXLSX;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("IsWPSSupportSaveXLSX", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.IsWPSSupportSaveXLSX = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65621)]
		public virtual bool IsWPSSupportSavePPTX
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("IsWPSSupportSavePPTX", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.IsWPSSupportSavePPTX;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("IsWPSSupportSavePPTX", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.IsWPSSupportSavePPTX = value;
			}
		}

		/// <summary>
		/// Message text handed to the control unchanged. This and the three Msg properties after it
		/// are separate strings, each set on its own.
		/// </summary>
		[DispId(65622), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string NoNewMsg
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("NoNewMsg", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.NoNewMsg;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("NoNewMsg", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.NoNewMsg = value;
			}
		}

		[DispId(65623), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string NoOpenMsg
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("NoOpenMsg", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.NoOpenMsg;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("NoOpenMsg", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.NoOpenMsg = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65624)]
		public virtual string NoSaveMsg
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("NoSaveMsg", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.NoSaveMsg;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("NoSaveMsg", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.NoSaveMsg = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(65625)]
		public virtual string NoSaveAsMsg
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("NoSaveAsMsg", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.NoSaveAsMsg;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("NoSaveAsMsg", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.NoSaveAsMsg = value;
			}
		}

		/// <summary>
		/// Hidden boolean forwarded to the control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(65626)]
		public virtual bool TryActivateCurrentExcelCell
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TryActivateCurrentExcelCell", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.TryActivateCurrentExcelCell;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TryActivateCurrentExcelCell", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.TryActivateCurrentExcelCell = value;
			}
		}

		/// <summary>
		/// This and UseETAPIForPrintPreview are separate flags; the wrapper does not enforce any
		/// relation between them.
		/// </summary>
		[DispId(65627), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool UseWPSAPIForPrintPreview
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("UseWPSAPIForPrintPreview", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.UseWPSAPIForPrintPreview;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("UseWPSAPIForPrintPreview", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.UseWPSAPIForPrintPreview = value;
			}
		}

		[DispId(65628), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool UseETAPIForPrintPreview
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("UseETAPIForPrintPreview", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.UseETAPIForPrintPreview;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("UseETAPIForPrintPreview", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.UseETAPIForPrintPreview = value;
			}
		}

		/// <summary>
		/// Read-only and queried on each access. It can differ from what PrintPreview and
		/// PrintPreviewExit calls alone would suggest, because the state lives in the control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(65629)]
		public virtual bool IsInPrintPreview
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("IsInPrintPreview", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.IsInPrintPreview;
			}
		}

		/// <summary>
		/// Single boolean forwarded to the control. It is separate from the per-command flags that
		/// set_EnableFileCommand changes.
		/// </summary>
		[DispId(65630), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool DisableAllFileMenus
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DisableAllFileMenus", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.DisableAllFileMenus;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DisableAllFileMenus", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.DisableAllFileMenus = value;
			}
		}

		/// <summary>
		/// The add and remove accessors are marked Synchronized, so for these instance methods the
		/// runtime locks on the control object itself. Concurrent subscribers are serialized, and
		/// any other code that locks on the control contends with them.
		/// </summary>
		public event _DFramerCtlEvents_OnFileCommandEventHandler OnFileCommand
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// += combines delegates. Adding the same handler twice makes it run twice per
				// event, and -= removes one occurrence.
				this._DFramerCtlEvents_Event_OnOnFileCommand += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this._DFramerCtlEvents_Event_OnOnFileCommand -= value;
			}
		}

		/// <summary>
		/// Same synchronized accessor pattern, backed by its own delegate field.
		/// </summary>
		public event _DFramerCtlEvents_OnDocumentOpenedEventHandler OnDocumentOpened
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this._DFramerCtlEvents_Event_OnOnDocumentOpened += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this._DFramerCtlEvents_Event_OnOnDocumentOpened -= value;
			}
		}

		/// <summary>
		/// EventHandler-typed event; its backing field is shared with no other event.
		/// </summary>
		public event EventHandler OnDocumentClosed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this._DFramerCtlEvents_Event_OnOnDocumentClosed += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this._DFramerCtlEvents_Event_OnOnDocumentClosed -= value;
			}
		}

		public event _DFramerCtlEvents_OnActivationChangeEventHandler OnActivationChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this._DFramerCtlEvents_Event_OnOnActivationChange += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this._DFramerCtlEvents_Event_OnOnActivationChange -= value;
			}
		}

		/// <summary>
		/// Subscribers receive the typed BeforeDocumentClosed event object through
		/// RaiseOnBeforeDocumentClosed.
		/// </summary>
		public event _DFramerCtlEvents_BeforeDocumentClosedEventHandler BeforeDocumentClosed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this._DFramerCtlEvents_Event_OnBeforeDocumentClosed += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this._DFramerCtlEvents_Event_OnBeforeDocumentClosed -= value;
			}
		}

		/// <summary>
		/// Subscribers receive the typed BeforeDocumentSaved event object through
		/// RaiseOnBeforeDocumentSaved.
		/// </summary>
		public event _DFramerCtlEvents_BeforeDocumentSavedEventHandler BeforeDocumentSaved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this._DFramerCtlEvents_Event_OnBeforeDocumentSaved += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this._DFramerCtlEvents_Event_OnBeforeDocumentSaved -= value;
			}
		}

		public event EventHandler OnPrintPreviewExit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this._DFramerCtlEvents_Event_OnOnPrintPreviewExit += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this._DFramerCtlEvents_Event_OnOnPrintPreviewExit -= value;
			}
		}

		public event _DFramerCtlEvents_OnSaveCompletedEventHandler OnSaveCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this._DFramerCtlEvents_Event_OnOnSaveCompleted += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this._DFramerCtlEvents_Event_OnOnSaveCompleted -= value;
			}
		}

		public event EventHandler OnPrintCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this._DFramerCtlEvents_Event_OnOnPrintCompleted += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this._DFramerCtlEvents_Event_OnOnPrintCompleted -= value;
			}
		}

		/// <summary>
		/// Passes the class id string to AxHost, which uses it to create the COM object. Nothing
		/// else is set up here, so ocx stays null until AttachInterfaces runs.
		/// </summary>
		public AxFramerControl() : base("82323931-7060-423b-9d06-ad1700706f1e")
		{
		}

		/// <summary>
		/// The full call takes seven arguments. This overload supplies only the URL and fills the
		/// other six slots with Type.Missing, which COM interop passes as omitted optional
		/// arguments, so the control applies its own defaults.
		/// </summary>
		public virtual int OpenFromURL(string getURL)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("OpenFromURL", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object[] args = new object[]
			{
				getURL,
				Type.Missing,
				Type.Missing,
				Type.Missing,
				Type.Missing,
				Type.Missing,
				Type.Missing
			};
			// Calls the method through reflection on the _FramerControl interface type.
			// MethodInfo.Invoke wraps any exception from the control in TargetInvocationException,
			// whereas the full overload lets the original exception through. The boxed result is
			// unboxed to int.
			return (int)typeof(_FramerControl).GetMethod("OpenFromURL").Invoke(this.ocx, args);
		}

		/// <summary>
		/// Passes every argument directly. Because the optional parameters are typed object, a
		/// caller can still pass Type.Missing for any of them to omit it.
		/// </summary>
		public virtual int OpenFromURL(string getURL, object progId, object fileExt, object saveBackURL, object saveBackParas, object saveBackFileFieldName, object saveBackFileName)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("OpenFromURL", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.OpenFromURL(getURL, progId, fileExt, saveBackURL, saveBackParas, saveBackFileFieldName, saveBackFileName);
		}

		/// <summary>
		/// Same pattern with four slots: the URL plus three Type.Missing values for saveParas,
		/// fileFieldName and fileName, in that order. Invoke's null result for a void method is
		/// discarded.
		/// </summary>
		public virtual void SaveToURL(string saveURL)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SaveToURL", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object[] args = new object[]
			{
				saveURL,
				Type.Missing,
				Type.Missing,
				Type.Missing
			};
			typeof(_FramerControl).GetMethod("SaveToURL").Invoke(this.ocx, args);
		}

		/// <summary>
		/// Direct call, so exceptions from the control arrive unwrapped.
		/// </summary>
		public virtual void SaveToURL(string saveURL, object saveParas, object fileFieldName, object fileName)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SaveToURL", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.SaveToURL(saveURL, saveParas, fileFieldName, fileName);
		}

		/// <summary>
		/// nWhichRoot is boxed into the argument array, and subKey and valueName go as
		/// Type.Missing.
		/// </summary>
		public virtual bool IsREGEntryOrValueExists(int nWhichRoot)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("IsREGEntryOrValueExists", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object[] args = new object[]
			{
				nWhichRoot,
				Type.Missing,
				Type.Missing
			};
			// The reflective result is unboxed to bool; failures inside the control arrive as
			// TargetInvocationException.
			return (bool)typeof(_FramerControl).GetMethod("IsREGEntryOrValueExists").Invoke(this.ocx, args);
		}

		public virtual bool IsREGEntryOrValueExists(int nWhichRoot, object subKey, object valueName)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("IsREGEntryOrValueExists", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.IsREGEntryOrValueExists(nWhichRoot, subKey, valueName);
		}

		/// <summary>
		/// Three slots again: the root selector, then Type.Missing for subKey and valueName.
		/// </summary>
		public virtual string GetREG_SZValue(int nWhichRoot)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetREG_SZValue", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object[] args = new object[]
			{
				nWhichRoot,
				Type.Missing,
				Type.Missing
			};
			// Invoke returns object, so the result is cast to string; a null reference from the
			// control passes the cast as null.
			return (string)typeof(_FramerControl).GetMethod("GetREG_SZValue").Invoke(this.ocx, args);
		}

		public virtual string GetREG_SZValue(int nWhichRoot, object subKey, object valueName)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetREG_SZValue", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetREG_SZValue(nWhichRoot, subKey, valueName);
		}

		/// <summary>
		/// Same four-slot layout as SaveToURL, but the control's string result is returned to the
		/// caller.
		/// </summary>
		public virtual string UploadToURL(string saveURL)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("UploadToURL", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object[] args = new object[]
			{
				saveURL,
				Type.Missing,
				Type.Missing,
				Type.Missing
			};
			return (string)typeof(_FramerControl).GetMethod("UploadToURL").Invoke(this.ocx, args);
		}

		public virtual string UploadToURL(string saveURL, object saveParas, object fileFieldName, object fileName)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("UploadToURL", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.UploadToURL(saveURL, saveParas, fileFieldName, fileName);
		}

		/// <summary>
		/// Only the local path is supplied; fileDialogTitle, filterFileTypeByExt and trySaveFirst
		/// go as Type.Missing.
		/// </summary>
		public virtual string CopyLocally(string localPathName)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CopyLocally", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object[] args = new object[]
			{
				localPathName,
				Type.Missing,
				Type.Missing,
				Type.Missing
			};
			return (string)typeof(_FramerControl).GetMethod("CopyLocally").Invoke(this.ocx, args);
		}

		public virtual string CopyLocally(string localPathName, object fileDialogTitle, object filterFileTypeByExt, object trySaveFirst)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CopyLocally", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.CopyLocally(localPathName, fileDialogTitle, filterFileTypeByExt, trySaveFirst);
		}

		/// <summary>
		/// All six PrintOut parameters are optional, so this overload takes nothing and sends six
		/// Type.Missing values in the order promptUser, printerName, copies, fromPage, toPage,
		/// outputFile.
		/// </summary>
		public virtual void PrintOut()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("PrintOut", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object[] args = new object[]
			{
				Type.Missing,
				Type.Missing,
				Type.Missing,
				Type.Missing,
				Type.Missing,
				Type.Missing
			};
			typeof(_FramerControl).GetMethod("PrintOut").Invoke(this.ocx, args);
		}

		/// <summary>
		/// Direct call. Each argument is an object, so numbers such as copies or page limits are
		/// boxed and passed without checks.
		/// </summary>
		public virtual void PrintOut(object promptUser, object printerName, object copies, object fromPage, object toPage, object outputFile)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("PrintOut", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.PrintOut(promptUser, printerName, copies, fromPage, toPage, outputFile);
		}

		/// <summary>
		/// Has no optional parameters, so it calls the interface directly rather than through
		/// reflection.
		/// </summary>
		public virtual void PrintPreview()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("PrintPreview", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.PrintPreview();
		}

		public virtual void PrintPreviewExit()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("PrintPreviewExit", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.PrintPreviewExit();
		}

		/// <summary>
		/// The format may be given as a name or a number, passed as object without conversion. The
		/// content comes back as the control returns it.
		/// </summary>
		public virtual object GetDataObjectContent(object clipFormatNameOrNumber)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetDataObjectContent", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.GetDataObjectContent(clipFormatNameOrNumber);
		}

		/// <summary>
		/// Both the format and the data are handed over as objects; the wrapper does not check that
		/// the data is a byte array.
		/// </summary>
		public virtual void SetDataObjectContent(object clipFormatNameOrNumber, object dataByteArray)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetDataObjectContent", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.SetDataObjectContent(clipFormatNameOrNumber, dataByteArray);
		}

		public virtual void Activate()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Activate", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Activate();
		}

		/// <summary>
		/// The single string is passed as is; there is no short or long overload here.
		/// </summary>
		public virtual void CreateNew(string progIdOrTemplate)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CreateNew", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.CreateNew(progIdOrTemplate);
		}

		/// <summary>
		/// Five slots: the document argument, then Type.Missing for readOnly, progId, webUsername
		/// and webPassword, matching the parameter order of the full overload.
		/// </summary>
		public virtual void Open(object document)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Open", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object[] args = new object[]
			{
				document,
				Type.Missing,
				Type.Missing,
				Type.Missing,
				Type.Missing
			};
			typeof(_FramerControl).GetMethod("Open").Invoke(this.ocx, args);
		}

		/// <summary>
		/// Credentials travel as plain object arguments straight to the control.
		/// </summary>
		public virtual void Open(object document, object readOnly, object progId, object webUsername, object webPassword)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Open", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Open(document, readOnly, progId, webUsername, webPassword);
		}

		/// <summary>
		/// All four slots are Type.Missing, standing for saveAsDocument, overwriteExisting,
		/// webUsername and webPassword in order.
		/// </summary>
		public virtual void Save()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Save", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object[] args = new object[]
			{
				Type.Missing,
				Type.Missing,
				Type.Missing,
				Type.Missing
			};
			typeof(_FramerControl).GetMethod("Save").Invoke(this.ocx, args);
		}

		public virtual void Save(object saveAsDocument, object overwriteExisting, object webUsername, object webPassword)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Save", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Save(saveAsDocument, overwriteExisting, webUsername, webPassword);
		}

		/// <summary>
		/// One optional argument, sent as Type.Missing through reflection.
		/// </summary>
		public virtual void _PrintOutOld()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("_PrintOutOld", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object[] args = new object[]
			{
				Type.Missing
			};
			typeof(_FramerControl).GetMethod("_PrintOutOld").Invoke(this.ocx, args);
		}

		public virtual void _PrintOutOld(object promptToSelectPrinter)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("_PrintOutOld", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx._PrintOutOld(promptToSelectPrinter);
		}

		/// <summary>
		/// Direct call. Whatever the control does on closing happens in that call, and any
		/// resulting events reach subscribers only through the connected sink.
		/// </summary>
		public virtual void Close()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Close", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Close();
		}

		public virtual void ShowDialog(dsoShowDialogType dlgType)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ShowDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.ShowDialog(dlgType);
		}

		/// <summary>
		/// C# has no named indexed properties, so the control's EnableFileCommand property, indexed
		/// by dsoFileCommandType, appears as this get_ and set_ method pair. pbool is the value
		/// assigned for that one command.
		/// </summary>
		public virtual void set_EnableFileCommand(dsoFileCommandType item, bool pbool)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("set_EnableFileCommand", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.set_EnableFileCommand(item, pbool);
		}

		/// <summary>
		/// Reads the flag for a single command; each command type is queried separately.
		/// </summary>
		public virtual bool get_EnableFileCommand(dsoFileCommandType item)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("get_EnableFileCommand", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return this.ocx.get_EnableFileCommand(item);
		}

		/// <summary>
		/// Reflection copies by-ref results back into the args array, but this overload discards
		/// the array. Any value the control writes to the in-out slot is therefore lost; the full
		/// overload returns it through ref.
		/// </summary>
		public virtual void ExecOleCommand(int oLECMDID)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ExecOleCommand", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object[] args = new object[]
			{
				oLECMDID,
				Type.Missing,
				Type.Missing,
				Type.Missing
			};
			typeof(_FramerControl).GetMethod("ExecOleCommand").Invoke(this.ocx, args);
		}

		/// <summary>
		/// vInParam and vInOutParam are ref, so the caller's variables receive whatever the control
		/// writes back.
		/// </summary>
		public virtual void ExecOleCommand(int oLECMDID, object options, ref object vInParam, ref object vInOutParam)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ExecOleCommand", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.ExecOleCommand(oLECMDID, options, ref vInParam, ref vInOutParam);
		}

		/// <summary>
		/// AxHost calls this to hook up events. The multicaster is registered as the sink for the
		/// _DFramerCtlEvents interface. If either step throws, the exception is swallowed and the
		/// control keeps running with no sink connected, so none of its events arrive.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				this.eventMulticaster = new AxFramerControlEventMulticaster(this);
				// ocx needs to be set before this runs; the cookie connects to the connection
				// point on that object.
				this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(_DFramerCtlEvents));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Disconnecting releases the connection point. If CreateSink failed, cookie is null and
		/// the resulting exception is swallowed, like any COM error from Disconnect.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				this.cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// GetOcx returns the underlying COM object, and the cast to _FramerControl queries it for
		/// that interface. A failed cast is swallowed and leaves ocx null, so every later
		/// forwarding member throws InvalidActiveXStateException instead of reporting the cast
		/// failure.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				this.ocx = (_FramerControl)this.GetOcx();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Invokes the subscribers only when the field is non-null. Handlers run on the calling
		/// thread in subscription order, and an exception from one stops the rest and propagates to
		/// the caller.
		/// </summary>
		internal void RaiseOnOnFileCommand(object sender, _DFramerCtlEvents_OnFileCommandEvent e)
		{
			if (this._DFramerCtlEvents_Event_OnOnFileCommand != null)
			{
				this._DFramerCtlEvents_Event_OnOnFileCommand(sender, e);
			}
		}

		/// <summary>
		/// Same null test and direct invocation; sender and the typed event object pass through
		/// unchanged.
		/// </summary>
		internal void RaiseOnOnDocumentOpened(object sender, _DFramerCtlEvents_OnDocumentOpenedEvent e)
		{
			if (this._DFramerCtlEvents_Event_OnOnDocumentOpened != null)
			{
				this._DFramerCtlEvents_Event_OnOnDocumentOpened(sender, e);
			}
		}

		/// <summary>
		/// Passes the EventArgs instance it was given; no new arguments object is created here.
		/// </summary>
		internal void RaiseOnOnDocumentClosed(object sender, EventArgs e)
		{
			if (this._DFramerCtlEvents_Event_OnOnDocumentClosed != null)
			{
				this._DFramerCtlEvents_Event_OnOnDocumentClosed(sender, e);
			}
		}

		/// <summary>
		/// Same pattern as the other Raise methods, using the activation-change delegate.
		/// </summary>
		internal void RaiseOnOnActivationChange(object sender, _DFramerCtlEvents_OnActivationChangeEvent e)
		{
			if (this._DFramerCtlEvents_Event_OnOnActivationChange != null)
			{
				this._DFramerCtlEvents_Event_OnOnActivationChange(sender, e);
			}
		}

		/// <summary>
		/// The same e instance goes to every handler in turn and then back to the caller, so a
		/// change one handler makes to it is visible to the handlers after it.
		/// </summary>
		internal void RaiseOnBeforeDocumentClosed(object sender, _DFramerCtlEvents_BeforeDocumentClosedEvent e)
		{
			if (this._DFramerCtlEvents_Event_OnBeforeDocumentClosed != null)
			{
				this._DFramerCtlEvents_Event_OnBeforeDocumentClosed(sender, e);
			}
		}

		/// <summary>
		/// Same shared-instance behavior as RaiseOnBeforeDocumentClosed, using the before-save
		/// delegate.
		/// </summary>
		internal void RaiseOnBeforeDocumentSaved(object sender, _DFramerCtlEvents_BeforeDocumentSavedEvent e)
		{
			if (this._DFramerCtlEvents_Event_OnBeforeDocumentSaved != null)
			{
				this._DFramerCtlEvents_Event_OnBeforeDocumentSaved(sender, e);
			}
		}

		/// <summary>
		/// Plain EventArgs notification; it does nothing when no one is subscribed.
		/// </summary>
		internal void RaiseOnOnPrintPreviewExit(object sender, EventArgs e)
		{
			if (this._DFramerCtlEvents_Event_OnOnPrintPreviewExit != null)
			{
				this._DFramerCtlEvents_Event_OnOnPrintPreviewExit(sender, e);
			}
		}

		/// <summary>
		/// Forwards the typed save-completed object to every subscriber.
		/// </summary>
		internal void RaiseOnOnSaveCompleted(object sender, _DFramerCtlEvents_OnSaveCompletedEvent e)
		{
			if (this._DFramerCtlEvents_Event_OnOnSaveCompleted != null)
			{
				this._DFramerCtlEvents_Event_OnOnSaveCompleted(sender, e);
			}
		}

		/// <summary>
		/// Like the other EventHandler-based raisers, it only tests the field for null before
		/// invoking it.
		/// </summary>
		internal void RaiseOnOnPrintCompleted(object sender, EventArgs e)
		{
			if (this._DFramerCtlEvents_Event_OnOnPrintCompleted != null)
			{
				this._DFramerCtlEvents_Event_OnOnPrintCompleted(sender, e);
			}
		}
	}
}
