// Stand-in for the interop interfaces and enums of the Office document-frame ActiveX control (a COM program that
// is not on these machines). Interop.OfficeFramer/ holds the control's coclass, events and sink as they came; this
// file adds the interfaces they implement, the enums they name, and the coclass's properties that the hosting
// control (095 AxFramerControl) reads and sets. Nothing here is created: AxHost creates the COM object by its
// CLSID, which fails where no such control is registered.
using System;
using System.Runtime.InteropServices;

namespace OfficeFramer
{
	public enum dsoFileCommandType { dsoFileNew, dsoFileOpen, dsoFileClose, dsoFileSave, dsoFileSaveAs, dsoFileProperties }
	public enum dsoDocumentType { dsoDocTypeWord }
	public enum dsoActivationPolicy { }
	public enum dsoBorderStyle { }
	public enum dsoFrameHookPolicy { }
	public enum dsoShowDialogType { }

	[ComImport, Guid("82323932-7060-423B-9D06-AD1700706F1E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _FramerControl
	{
		dsoActivationPolicy ActivationPolicy { get; set; }
		object ActiveDocument { get; }
		bool AppendDocNameInTitle { get; set; }
		uint BackColor { get; set; }
		uint BorderColor { get; set; }
		dsoBorderStyle BorderStyle { get; set; }
		int BufferSizeInKB { get; set; }
		string Caption { get; set; }
		bool DeleteURLDocAfterClosed { get; set; }
		bool DisableAllFileMenus { get; set; }
		string DocumentFullName { get; }
		string DocumentName { get; }
		dsoDocumentType DocumentType { get; }
		bool DoNotShowPropDlgWhenOpenedFromURL { get; set; }
		bool EventsEnabled { get; set; }
		int ExcelAskToUpdateLinks { get; set; }
		int ExcelDisplayAlerts { get; set; }
		uint ForeColor { get; set; }
		dsoFrameHookPolicy FrameHookPolicy { get; set; }
		string HostName { get; set; }
		int HttpStatusCodeSuccess { get; set; }
		bool IsContentUTF8 { get; set; }
		bool IsControlReady { get; }
		bool IsDirty { get; }
		bool IsInPrintPreview { get; }
		bool IsReadOnly { get; }
		bool IsUrlUTF8 { get; set; }
		bool IsWPSObject { get; }
		bool IsWPSSupportSaveDOCX { get; set; }
		bool IsWPSSupportSavePPTX { get; set; }
		bool IsWPSSupportSaveXLSX { get; set; }
		bool LockServer { get; set; }
		int MaxUploadSizeInKB { get; set; }
		bool MenuAccelerators { get; set; }
		bool Menubar { get; set; }
		bool ModalState { get; set; }
		string NoNewMsg { get; set; }
		string NoOpenMsg { get; set; }
		string NoSaveAsMsg { get; set; }
		string NoSaveMsg { get; set; }
		string ObjectCLSIDString { get; }
		string ObjectOriginalCLSIDString { get; }
		string ObjectOriginalProgIDString { get; }
		string ObjectProgIDString { get; }
		string OCXDomain { get; set; }
		string OCXFileVersion { get; }
		string OCXKey { get; set; }
		string OCXUser { get; set; }
		string OfficeVersionStringInReg { get; }
		bool SaveXlsWithETAPIWhenOpenedByWPS { get; set; }
		bool Titlebar { get; set; }
		uint TitlebarColor { get; set; }
		uint TitlebarTextColor { get; set; }
		bool Toolbars { get; set; }
		bool TryActivateCurrentExcelCell { get; set; }
		string URLDocumentName { get; set; }
		bool UseETAPIForPrintPreview { get; set; }
		bool UseWPSAPIForPrintPreview { get; set; }
		int WordDisplayAlerts { get; set; }
		string WPSVersionStringInReg { get; }
		bool get_EnableFileCommand(dsoFileCommandType Item);
		void set_EnableFileCommand(dsoFileCommandType Item, bool pbool);
		void Activate();
		void Close();
		string CopyLocally(string localPathName, object fileDialogTitle, object filterFileTypeByExt, object trySaveFirst);
		void CreateNew(string ProgIdOrTemplate);
		void ExecOleCommand(int OLECMDID, object Options, ref object vInParam, ref object vInOutParam);
		object GetDataObjectContent(object ClipFormatNameOrNumber);
		string GetREG_SZValue(int nWhichRoot, object subKey, object valueName);
		bool IsREGEntryOrValueExists(int nWhichRoot, object subKey, object valueName);
		int OpenFromURL(string getURL, object ProgId, object fileExt, object saveBackURL, object saveBackParas, object saveBackFileFieldName, object saveBackFileName);
		void PrintOut(object PromptUser, object PrinterName, object Copies, object FromPage, object ToPage, object OutputFile);
		void PrintPreview();
		void PrintPreviewExit();
		void _PrintOutOld(object PromptToSelectPrinter);
		void SetDataObjectContent(object ClipFormatNameOrNumber, object DataByteArray);
		void Open(object Document, object ReadOnly, object ProgId, object WebUsername, object WebPassword);
		void Save(object SaveAsDocument, object OverwriteExisting, object WebUsername, object WebPassword);
		void SaveToURL(string saveURL, object saveParas, object fileFieldName, object fileName);
		string UploadToURL(string saveURL, object saveParas, object fileFieldName, object fileName);
		void ShowDialog(dsoShowDialogType DlgType);
	}

	[ComImport, Guid("82323932-7060-423B-9D06-AD1700706F1E"), CoClass(typeof(FramerControlClass))]
	public interface FramerControl : _FramerControl, _DFramerCtlEvents_Event { }

	[ComEventInterface(typeof(_DFramerCtlEvents), typeof(_DFramerCtlEvents_EventProvider))]
	public interface _DFramerCtlEvents_Event
	{
		event _DFramerCtlEvents_OnFileCommandEventHandler OnFileCommand;
		event _DFramerCtlEvents_OnDocumentOpenedEventHandler OnDocumentOpened;
		event _DFramerCtlEvents_OnDocumentClosedEventHandler OnDocumentClosed;
		event _DFramerCtlEvents_OnActivationChangeEventHandler OnActivationChange;
		event _DFramerCtlEvents_BeforeDocumentClosedEventHandler BeforeDocumentClosed;
		event _DFramerCtlEvents_BeforeDocumentSavedEventHandler BeforeDocumentSaved;
		event _DFramerCtlEvents_OnPrintPreviewExitEventHandler OnPrintPreviewExit;
		event _DFramerCtlEvents_OnSaveCompletedEventHandler OnSaveCompleted;
		event _DFramerCtlEvents_OnPrintCompletedEventHandler OnPrintCompleted;
	}

	public partial class FramerControlClass
	{
		public virtual extern dsoActivationPolicy ActivationPolicy { get; set; }
		public virtual extern object ActiveDocument { get; }
		public virtual extern bool AppendDocNameInTitle { get; set; }
		public virtual extern uint BackColor { get; set; }
		public virtual extern uint BorderColor { get; set; }
		public virtual extern dsoBorderStyle BorderStyle { get; set; }
		public virtual extern int BufferSizeInKB { get; set; }
		public virtual extern string Caption { get; set; }
		public virtual extern bool DeleteURLDocAfterClosed { get; set; }
		public virtual extern bool DisableAllFileMenus { get; set; }
		public virtual extern string DocumentFullName { get; }
		public virtual extern string DocumentName { get; }
		public virtual extern dsoDocumentType DocumentType { get; }
		public virtual extern bool DoNotShowPropDlgWhenOpenedFromURL { get; set; }
		public virtual extern bool EventsEnabled { get; set; }
		public virtual extern int ExcelAskToUpdateLinks { get; set; }
		public virtual extern int ExcelDisplayAlerts { get; set; }
		public virtual extern uint ForeColor { get; set; }
		public virtual extern dsoFrameHookPolicy FrameHookPolicy { get; set; }
		public virtual extern string HostName { get; set; }
		public virtual extern int HttpStatusCodeSuccess { get; set; }
		public virtual extern bool IsContentUTF8 { get; set; }
		public virtual extern bool IsControlReady { get; }
		public virtual extern bool IsDirty { get; }
		public virtual extern bool IsInPrintPreview { get; }
		public virtual extern bool IsReadOnly { get; }
		public virtual extern bool IsUrlUTF8 { get; set; }
		public virtual extern bool IsWPSObject { get; }
		public virtual extern bool IsWPSSupportSaveDOCX { get; set; }
		public virtual extern bool IsWPSSupportSavePPTX { get; set; }
		public virtual extern bool IsWPSSupportSaveXLSX { get; set; }
		public virtual extern bool LockServer { get; set; }
		public virtual extern int MaxUploadSizeInKB { get; set; }
		public virtual extern bool MenuAccelerators { get; set; }
		public virtual extern bool Menubar { get; set; }
		public virtual extern bool ModalState { get; set; }
		public virtual extern string NoNewMsg { get; set; }
		public virtual extern string NoOpenMsg { get; set; }
		public virtual extern string NoSaveAsMsg { get; set; }
		public virtual extern string NoSaveMsg { get; set; }
		public virtual extern string ObjectCLSIDString { get; }
		public virtual extern string ObjectOriginalCLSIDString { get; }
		public virtual extern string ObjectOriginalProgIDString { get; }
		public virtual extern string ObjectProgIDString { get; }
		public virtual extern string OCXDomain { get; set; }
		public virtual extern string OCXFileVersion { get; }
		public virtual extern string OCXKey { get; set; }
		public virtual extern string OCXUser { get; set; }
		public virtual extern string OfficeVersionStringInReg { get; }
		public virtual extern bool SaveXlsWithETAPIWhenOpenedByWPS { get; set; }
		public virtual extern bool Titlebar { get; set; }
		public virtual extern uint TitlebarColor { get; set; }
		public virtual extern uint TitlebarTextColor { get; set; }
		public virtual extern bool Toolbars { get; set; }
		public virtual extern bool TryActivateCurrentExcelCell { get; set; }
		public virtual extern string URLDocumentName { get; set; }
		public virtual extern bool UseETAPIForPrintPreview { get; set; }
		public virtual extern bool UseWPSAPIForPrintPreview { get; set; }
		public virtual extern int WordDisplayAlerts { get; set; }
		public virtual extern string WPSVersionStringInReg { get; }
		public virtual extern bool get_EnableFileCommand(dsoFileCommandType Item);
		public virtual extern void set_EnableFileCommand(dsoFileCommandType Item, bool pbool);
		public virtual extern event _DFramerCtlEvents_OnFileCommandEventHandler OnFileCommand;
		public virtual extern event _DFramerCtlEvents_OnDocumentOpenedEventHandler OnDocumentOpened;
		public virtual extern event _DFramerCtlEvents_OnDocumentClosedEventHandler OnDocumentClosed;
		public virtual extern event _DFramerCtlEvents_OnActivationChangeEventHandler OnActivationChange;
		public virtual extern event _DFramerCtlEvents_BeforeDocumentClosedEventHandler BeforeDocumentClosed;
		public virtual extern event _DFramerCtlEvents_BeforeDocumentSavedEventHandler BeforeDocumentSaved;
		public virtual extern event _DFramerCtlEvents_OnPrintPreviewExitEventHandler OnPrintPreviewExit;
		public virtual extern event _DFramerCtlEvents_OnSaveCompletedEventHandler OnSaveCompleted;
		public virtual extern event _DFramerCtlEvents_OnPrintCompletedEventHandler OnPrintCompleted;
	}
}
