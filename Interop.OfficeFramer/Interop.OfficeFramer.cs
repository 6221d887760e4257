/*
 * Declares the managed view of a COM control class, its outgoing event dispinterface and one
 * delegate type per event, so .NET code can host the control and subscribe to its events. Every
 * method on FramerControlClass is an extern InternalCall stub: the runtime forwards each call
 * through COM to the coclass registered under the class Guid. Parameters marked MarshalAs Struct
 * travel as VARIANTs, and BStr ones as COM strings. ComSourceInterfaces ties the class to
 * _DFramerCtlEvents, and the delegates below mirror that interface's methods one for one, so
 * events raised by the control reach managed handlers.
 */
namespace OfficeFramer
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    [ComImport, Guid("82323931-7060-423B-9D06-AD1700706F1E"), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("OfficeFramer._DFramerCtlEvents\0\0")]
    public partial class FramerControlClass : _FramerControl, FramerControl, _DFramerCtlEvents_Event
    {
        /// <summary>
        /// Each DispId is the dispatch number the control assigns to the member. The runtime
        /// supplies the body, so this class has no managed state of its own.
        /// </summary>
        [DispId(0x10001), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Activate();
        [DispId(0x10009), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close();
        /// <summary>
        /// Returns a BSTR produced by the control. Optional object parameters may be omitted by C#
        /// callers, and they then reach the control as missing VARIANTs rather than as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10045)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CopyLocally([In, MarshalAs(UnmanagedType.BStr)] string localPathName, [In, MarshalAs(UnmanagedType.Struct), Optional] object fileDialogTitle, [In, MarshalAs(UnmanagedType.Struct), Optional] object filterFileTypeByExt, [In, MarshalAs(UnmanagedType.Struct), Optional] object trySaveFirst);
        [DispId(0x10003), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateNew([In, MarshalAs(UnmanagedType.BStr)] string ProgIdOrTemplate);
        /// <summary>
        /// vInParam is passed by reference but marked In only, so changes made by the control are
        /// not copied back. vInOutParam is In and Out, so whatever the control writes into it is
        /// copied back into the caller's variable after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10012)]
        public virtual extern void ExecOleCommand([In] int OLECMDID, [In, MarshalAs(UnmanagedType.Struct), Optional] object Options, [In, MarshalAs(UnmanagedType.Struct), Optional] ref object vInParam, [In, MarshalAs(UnmanagedType.Struct), Out, Optional] ref object vInOutParam);
        /// <summary>
        /// Marked non-browsable, so type browsers hide it, although it stays callable. The
        /// clipboard format may be given either as a name or as a number, because both fit in one
        /// VARIANT.
        /// </summary>
        [DispId(0x1001c), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetDataObjectContent([In, MarshalAs(UnmanagedType.Struct)] object ClipFormatNameOrNumber);
        /// <summary>
        /// nWhichRoot is passed as a plain int and is not marshalled as a VARIANT. Both subKey and
        /// valueName are optional VARIANTs.
        /// </summary>
        [DispId(0x10043), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetREG_SZValue([In] int nWhichRoot, [In, MarshalAs(UnmanagedType.Struct), Optional] object subKey, [In, MarshalAs(UnmanagedType.Struct), Optional] object valueName);
        [DispId(0x10042), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsREGEntryOrValueExists([In] int nWhichRoot, [In, MarshalAs(UnmanagedType.Struct), Optional] object subKey, [In, MarshalAs(UnmanagedType.Struct), Optional] object valueName);
        /// <summary>
        /// Only getURL is required. The six optional VARIANTs that follow keep their order when
        /// omitted ones are skipped, so named arguments are the clearest way to pass later ones
        /// alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10040)]
        public virtual extern int OpenFromURL([In, MarshalAs(UnmanagedType.BStr)] string getURL, [MarshalAs(UnmanagedType.Struct), In, Optional] object ProgId, [In, MarshalAs(UnmanagedType.Struct), Optional] object fileExt, [MarshalAs(UnmanagedType.Struct), In, Optional] object saveBackURL, [In, MarshalAs(UnmanagedType.Struct), Optional] object saveBackParas, [In, MarshalAs(UnmanagedType.Struct), Optional] object saveBackFileFieldName, [In, MarshalAs(UnmanagedType.Struct), Optional] object saveBackFileName);
        /// <summary>
        /// All six arguments are optional VARIANTs, so PrintOut() with no arguments is a valid call
        /// and leaves every choice to the control.
        /// </summary>
        [DispId(0x10016), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrintOut([In, Optional, MarshalAs(UnmanagedType.Struct)] object PromptUser, [In, Optional, MarshalAs(UnmanagedType.Struct)] object PrinterName, [Optional, MarshalAs(UnmanagedType.Struct), In] object Copies, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FromPage, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ToPage, [Optional, MarshalAs(UnmanagedType.Struct), In] object OutputFile);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10017)]
        public virtual extern void PrintPreview();
        [DispId(0x10018), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrintPreviewExit();
        /// <summary>
        /// Flagged hidden in the type library, so object browsers and IntelliSense-style listings
        /// skip it, unlike PrintOut, which shares the same purpose.
        /// </summary>
        [DispId(0x10008), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void _PrintOutOld([MarshalAs(UnmanagedType.Struct), Optional, In] object PromptToSelectPrinter);
        [DispId(0x1001d), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
        public virtual extern void SetDataObjectContent([In, MarshalAs(UnmanagedType.Struct)] object ClipFormatNameOrNumber, [In, MarshalAs(UnmanagedType.Struct)] object DataByteArray);
        /// <summary>
        /// Document is the one required argument, and it is a VARIANT, so it is not limited to a
        /// string. Omitted optional arguments arrive as missing VARIANTs.
        /// </summary>
        [DispId(0x10004), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Open([MarshalAs(UnmanagedType.Struct), In] object Document, [MarshalAs(UnmanagedType.Struct), In, Optional] object ReadOnly, [In, MarshalAs(UnmanagedType.Struct), Optional] object ProgId, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebUsername, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebPassword);
        [DispId(0x10005), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, Optional, MarshalAs(UnmanagedType.Struct)] object SaveAsDocument, [MarshalAs(UnmanagedType.Struct), In, Optional] object OverwriteExisting, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WebUsername, [Optional, MarshalAs(UnmanagedType.Struct), In] object WebPassword);
        [DispId(0x10041), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToURL([In, MarshalAs(UnmanagedType.BStr)] string saveURL, [In, Optional, MarshalAs(UnmanagedType.Struct)] object saveParas, [In, Optional, MarshalAs(UnmanagedType.Struct)] object fileFieldName, [MarshalAs(UnmanagedType.Struct), Optional, In] object fileName);
        [DispId(0x10044), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string UploadToURL([In, MarshalAs(UnmanagedType.BStr)] string saveURL, [In, Optional, MarshalAs(UnmanagedType.Struct)] object saveParas, [In, Optional, MarshalAs(UnmanagedType.Struct)] object fileFieldName, [MarshalAs(UnmanagedType.Struct), Optional, In] object fileName);
        /// <summary>
        /// The dialog kind is an enum passed by value as an integer, with no VARIANT wrapping.
        /// </summary>
        [DispId(0x1000e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowDialog([In] dsoShowDialogType DlgType);
    }
    /// <summary>
    /// An IDispatch-only interface, so the control raises these events through Invoke with the
    /// DispIds below. The Hidden flag keeps it out of type browsers.
    /// </summary>
    [ComImport, Guid("82323934-7060-423B-9D06-AD1700706F1E"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DFramerCtlEvents
    {
        /// <summary>
        /// Cancel is in and out by reference, so a handler's change to it is copied back to the
        /// control after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void BeforeDocumentClosed([MarshalAs(UnmanagedType.IDispatch), In] object Document, [In, Out] ref bool Cancel);
        /// <summary>
        /// Same in/out Cancel contract as BeforeDocumentClosed, plus the target location as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void BeforeDocumentSaved([MarshalAs(UnmanagedType.IDispatch), In] object Document, [In, MarshalAs(UnmanagedType.BStr)] string Location, [In, Out] ref bool Cancel);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void OnActivationChange([In] bool fGoingActive);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void OnDocumentClosed();
        /// <summary>
        /// Document is marshalled as an IDispatch pointer, so handlers receive a late-bound COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void OnDocumentOpened([In, MarshalAs(UnmanagedType.BStr)] string File, [In, MarshalAs(UnmanagedType.IDispatch)] object Document);
        /// <summary>
        /// Item is an enum passed by value, and Cancel is in and out, so a handler's change reaches
        /// the control.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void OnFileCommand([In] dsoFileCommandType Item, [In, Out] ref bool Cancel);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void OnPrintCompleted();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void OnPrintPreviewExit();
        /// <summary>
        /// All three strings arrive as BSTRs after the save. Document again arrives as IDispatch.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void OnSaveCompleted([MarshalAs(UnmanagedType.IDispatch), In] object Document, [MarshalAs(UnmanagedType.BStr), In] string DocName, [MarshalAs(UnmanagedType.BStr), In] string FullFileLocation, [MarshalAs(UnmanagedType.BStr), In] string ServerReturned);
    }
    /// <summary>
    /// The delegates are hidden from COM. Each one matches its event method's signature and
    /// marshalling exactly, so the event wiring can bind managed handlers to the dispinterface.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFramerCtlEvents_BeforeDocumentClosedEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object Document, [In, Out] ref bool Cancel);
    [ComVisible(false)]
    public delegate void _DFramerCtlEvents_BeforeDocumentSavedEventHandler([MarshalAs(UnmanagedType.IDispatch), In] object Document, [In, MarshalAs(UnmanagedType.BStr)] string Location, [In, Out] ref bool Cancel);
    [ComVisible(false)]
    public delegate void _DFramerCtlEvents_OnActivationChangeEventHandler([In] bool fGoingActive);
    [ComVisible(false)]
    public delegate void _DFramerCtlEvents_OnDocumentClosedEventHandler();
    [ComVisible(false)]
    public delegate void _DFramerCtlEvents_OnDocumentOpenedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string File, [In, MarshalAs(UnmanagedType.IDispatch)] object Document);
    [ComVisible(false)]
    public delegate void _DFramerCtlEvents_OnFileCommandEventHandler([In] dsoFileCommandType Item, [In, Out] ref bool Cancel);
    [ComVisible(false)]
    public delegate void _DFramerCtlEvents_OnPrintCompletedEventHandler();
    [ComVisible(false)]
    public delegate void _DFramerCtlEvents_OnPrintPreviewExitEventHandler();
    [ComVisible(false)]
    public delegate void _DFramerCtlEvents_OnSaveCompletedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Document, [In, MarshalAs(UnmanagedType.BStr)] string DocName, [In, MarshalAs(UnmanagedType.BStr)] string FullFileLocation, [In, MarshalAs(UnmanagedType.BStr)] string ServerReturned);
}
