/*
 * Receives calls made through the _DFramerCtlEvents interface and forwards each one to a matching
 * delegate field, so managed code handles these events by assigning delegates. Each interface
 * method checks only its own field and does nothing when it is null, so any subset of events can
 * be handled. The constructor clears every delegate and the cookie, so nothing is forwarded until
 * a field is assigned.
 */
namespace OfficeFramer
{


    /// <summary>
    /// FHidden hides the type from type library browsers, and ClassInterfaceType.None generates no
    /// class interface, so callers see this type only through _DFramerCtlEvents.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DFramerCtlEvents_SinkHelper : OfficeFramer._DFramerCtlEvents
    {
        /// <summary>
        /// There is one public field per event. Each field holds a single delegate value, which may
        /// be a multicast combination.
        /// </summary>
        public _DFramerCtlEvents_OnFileCommandEventHandler m_OnFileCommandDelegate;
        public _DFramerCtlEvents_OnDocumentOpenedEventHandler m_OnDocumentOpenedDelegate;
        public _DFramerCtlEvents_OnDocumentClosedEventHandler m_OnDocumentClosedDelegate;
        public _DFramerCtlEvents_OnActivationChangeEventHandler m_OnActivationChangeDelegate;
        public _DFramerCtlEvents_BeforeDocumentClosedEventHandler m_BeforeDocumentClosedDelegate;
        public _DFramerCtlEvents_BeforeDocumentSavedEventHandler m_BeforeDocumentSavedDelegate;
        public _DFramerCtlEvents_OnPrintPreviewExitEventHandler m_OnPrintPreviewExitDelegate;
        public _DFramerCtlEvents_OnSaveCompletedEventHandler m_OnSaveCompletedDelegate;
        public _DFramerCtlEvents_OnPrintCompletedEventHandler m_OnPrintCompletedDelegate;
        /// <summary>
        /// This integer is kept alongside the delegates. It is set to zero on construction and is
        /// not otherwise read or written here.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The null check skips an unassigned handler, which would otherwise throw
        /// NullReferenceException. cancel is passed by ref, so a handler that sets it to true
        /// changes the caller's flag after return.
        /// </summary>
        public void OnFileCommand(dsoFileCommandType command, ref bool cancel) {
            if (m_OnFileCommandDelegate != null)
            {
                this.m_OnFileCommandDelegate(command, ref cancel);
            }
        }

        public void OnDocumentOpened(string file, object document) {
            if (m_OnDocumentOpenedDelegate != null)
            {
                this.m_OnDocumentOpenedDelegate(file, document);
            }
        }

        public void OnDocumentClosed() {
            if (m_OnDocumentClosedDelegate != null)
            {
                this.m_OnDocumentClosedDelegate();
            }
        }

        public void OnActivationChange(bool active) {
            if (m_OnActivationChangeDelegate != null)
            {
                this.m_OnActivationChangeDelegate(active);
            }
        }

        /// <summary>
        /// This uses the same ref pattern as OnFileCommand: the handler's value for cancel flows
        /// back to the event source.
        /// </summary>
        public void BeforeDocumentClosed(object document, ref bool cancel) {
            if (m_BeforeDocumentClosedDelegate != null)
            {
                this.m_BeforeDocumentClosedDelegate(document, ref cancel);
            }
        }

        public void BeforeDocumentSaved(object document, string location, ref bool cancel) {
            if (m_BeforeDocumentSavedDelegate != null)
            {
                this.m_BeforeDocumentSavedDelegate(document, location, ref cancel);
            }
        }

        public void OnPrintPreviewExit() {
            if (m_OnPrintPreviewExitDelegate != null)
            {
                this.m_OnPrintPreviewExitDelegate();
            }
        }

        /// <summary>
        /// The four arguments pass through unchanged and in the same order, with no checks, so null
        /// strings reach the handler as they are.
        /// </summary>
        public void OnSaveCompleted(object document, string name, string location, string detail) {
            if (m_OnSaveCompletedDelegate != null)
            {
                this.m_OnSaveCompletedDelegate(document, name, location, detail);
            }
        }

        public void OnPrintCompleted() {
            if (m_OnPrintCompletedDelegate != null)
            {
                this.m_OnPrintCompletedDelegate();
            }
        }

        /// <summary>
        /// Being internal, the constructor is callable only from this assembly. The explicit null
        /// and zero values equal the runtime defaults for these fields.
        /// </summary>
        internal _DFramerCtlEvents_SinkHelper()
            : base() {
            this.m_dwCookie = 0;
            this.m_OnFileCommandDelegate = null;
            this.m_OnDocumentOpenedDelegate = null;
            this.m_OnDocumentClosedDelegate = null;
            this.m_OnActivationChangeDelegate = null;
            this.m_BeforeDocumentClosedDelegate = null;
            this.m_BeforeDocumentSavedDelegate = null;
            this.m_OnPrintPreviewExitDelegate = null;
            this.m_OnSaveCompletedDelegate = null;
            this.m_OnPrintCompletedDelegate = null;
        }

    }


}
