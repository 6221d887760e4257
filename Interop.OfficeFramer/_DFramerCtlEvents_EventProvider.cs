/*
 * Turns .NET event subscriptions into COM connection-point advisories on a control's outgoing
 * event interface, and undoes them on unsubscribe. The constructor only stores the container. The
 * first add on any event calls Init, which looks up the connection point and creates the list of
 * sink helpers. Each add makes a new sink helper holding one delegate and the cookie returned by
 * Advise, and each remove finds the helper with an equal delegate, unadvises its cookie and drops
 * it. All events share one connection point, one helper list and one lock on this instance, so
 * when the last helper of any event goes, both are released and the next add starts over through
 * Init.
 */
namespace OfficeFramer {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;

    /// <summary>
    /// Keeps one advisory per subscribed delegate instead of one combined multicast delegate. The
    /// three fields below are read and written only inside accessors that hold Monitor on this
    /// instance, apart from the constructor's single assignment.
    /// </summary>
    internal sealed class _DFramerCtlEvents_EventProvider : OfficeFramer._DFramerCtlEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor and read only by Init. If the constructor got null, nothing
        /// fails until the first add, when Init calls FindConnectionPoint on it.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per live subscription, across all events, in the order they were added.
        /// It is null before the first add and again after the last remove, and Init replaces it
        /// with a new empty list. Each remove reads its Count to decide whether everything must be
        /// torn down.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means there is no live subscription. Each add tests it to decide whether Init must
        /// run. It is released through Marshal.ReleaseComObject and cleared when the helper list
        /// empties.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Runs under the lock, and only while m_ConnectionPoint is null. It asks the container for
        /// the connection point of the interface named by the identifier below, then starts an
        /// empty helper list. If FindConnectionPoint throws, m_ConnectionPoint stays null and no
        /// list is created, so the next add tries again.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            // Names the outgoing interface whose connection point is requested. Advise on that
            // connection point then requires the sink passed to it to support this same interface.
            Guid tmpGuid = new Guid(0x82323934, 0x7060, 0x423B, 0x9D, 0x06, 0xAD, 0x17, 0x00, 0x70, 0x6F, 0x1E);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = (IConnectionPoint)tempConnectionPoint;
            // A fresh list on each connect, so helpers advised on an earlier connection point are
            // never kept alongside the new one.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        //*************************************************************
        // 
        // Implementation of the _DFramerCtlEvents_OnFileCommandEventHandler
        // event.  
        // 
        //*************************************************************
        public event _DFramerCtlEvents_OnFileCommandEventHandler OnFileCommand
        {
            // Each subscription gets its own Advise call and its own cookie. Adding the same
            // handler twice therefore creates two helpers and two advisories, and removing it once
            // drops only one of them.
            add
            {
                // Locks the instance so that Init, Advise and the list update act as one step
                // against every other add or remove on any event. The finally block releases the
                // lock even when Init or Advise throws.
                System.Threading.Monitor.Enter(this);
                try
                {
                    // This is the first subscriber to any event, or the first one after every
                    // subscription was removed, so connect before advising.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    _DFramerCtlEvents_SinkHelper esh = new _DFramerCtlEvents_SinkHelper();
                    int cookie = 0;
                    // Registers the helper as a sink with the COM source. The returned cookie is
                    // the only handle Unadvise accepts, so it is stored on the helper before the
                    // helper is kept.
                    this.m_ConnectionPoint.Advise(esh, out cookie);
                    esh.m_dwCookie = cookie;
                    // The helper carries only this handler, in this event's field. Remove for
                    // OnFileCommand matches on this same field.
                    esh.m_OnFileCommandDelegate = value;
                    // Added only after Advise succeeded, so every listed helper holds a valid
                    // cookie. If Advise throws, nothing is kept, and the new connection point from
                    // Init stays with an empty list.
                    this.m_aEventSinkHelpers.Add(esh);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            // Detaches the earliest subscription whose handler equals value. Removing a handler
            // that was never added, or removing while nothing is subscribed, changes nothing. A
            // helper stored with a null handler is never matched, because of the null test.
            remove
            {
                // Same lock as every add, so the list cannot change between reading Count and
                // calling RemoveAt.
                System.Threading.Monitor.Enter(this);
                try
                {
                    // A null list means nothing has been subscribed since construction, or since
                    // the last teardown.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // Taken before removal and covering all events, so 1 means the match, if
                        // found, is the last live subscription of any kind.
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++)
                        {
                            _DFramerCtlEvents_SinkHelper esh = ((_DFramerCtlEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            // Delegate Equals compares target and method, so a new delegate built
                            // from the same method on the same object matches the one added. For
                            // example, add h, add h, remove h: the first helper is matched and the
                            // second stays advised.
                            if (((esh.m_OnFileCommandDelegate != null) 
                                        && esh.m_OnFileCommandDelegate.Equals(value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // Stops the source from calling this sink, using the cookie Advise
                                // gave for it.
                                this.m_ConnectionPoint.Unadvise(esh.m_dwCookie);
                                // For example, with helpers for OnFileCommand and OnSaveCompleted,
                                // removing the first sees count 2 and keeps the connection.
                                // Removing the second sees count 1 and tears down. The test counts
                                // helpers for all events, not just this one.
                                if ((count == 1))
                                {
                                    // Drops the wrapper's reference to the connection point, then
                                    // nulls both fields so the next add on any event runs Init
                                    // again.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Stops after one match. The list has shifted and count is stale,
                                // so going on would skip an entry or index past the end.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    // Always releases the lock, including when Unadvise or ReleaseComObject
                    // throws.
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        //*************************************************************
        // 
        // Implementation of the _DFramerCtlEvents_OnDocumentOpenedEventHandler
        // event.  
        // 
        //*************************************************************
        public event _DFramerCtlEvents_OnDocumentOpenedEventHandler OnDocumentOpened
        {
            // Same steps as OnFileCommand's add; only the delegate field set on the helper
            // differs.
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // Connects lazily on the first subscription to any event, not just this one.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    _DFramerCtlEvents_SinkHelper esh = new _DFramerCtlEvents_SinkHelper();
                    int cookie = 0;
                    // A failed Advise throws before the helper is listed, and the finally block
                    // still unlocks.
                    this.m_ConnectionPoint.Advise(esh, out cookie);
                    esh.m_dwCookie = cookie;
                    // OnDocumentOpened's remove matches on this field only, so a helper added
                    // through another event is never detached here.
                    esh.m_OnDocumentOpenedDelegate = value;
                    this.m_aEventSinkHelpers.Add(esh);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            // Finds the first helper whose OnDocumentOpened handler equals value, unadvises it and
            // drops it, tearing down when it was the last helper overall.
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // Count covers helpers of every event, so a lone helper for another event
                        // still counts.
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++)
                        {
                            _DFramerCtlEvents_SinkHelper esh = ((_DFramerCtlEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            // Unequal or null entries are passed over, and a value that matches
                            // nothing leaves the list untouched.
                            if (((esh.m_OnDocumentOpenedDelegate != null) 
                                        && esh.m_OnDocumentOpenedDelegate.Equals(value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(esh.m_dwCookie);
                                // Last helper overall: release the connection point and reset so
                                // Init runs again on the next add.
                                if ((count == 1))
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        //*************************************************************
        // 
        // Implementation of the _DFramerCtlEvents_OnDocumentClosedEventHandler
        // event.  
        // 
        //*************************************************************
        public event _DFramerCtlEvents_OnDocumentClosedEventHandler OnDocumentClosed
        {
            // Same steps as the other adds; this one stores its handler in the OnDocumentClosed
            // field.
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    _DFramerCtlEvents_SinkHelper esh = new _DFramerCtlEvents_SinkHelper();
                    int cookie = 0;
                    // The cookie must be stored before the helper is kept, since it is the only
                    // way to unadvise this sink.
                    this.m_ConnectionPoint.Advise(esh, out cookie);
                    esh.m_dwCookie = cookie;
                    // Each helper holds at most this one handler, so removal of this event touches
                    // only helpers added here.
                    esh.m_OnDocumentClosedDelegate = value;
                    this.m_aEventSinkHelpers.Add(esh);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            // Removes a single OnDocumentClosed subscription. Any others with the same handler
            // remain advised.
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++)
                        {
                            _DFramerCtlEvents_SinkHelper esh = ((_DFramerCtlEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            // Matching uses delegate equality, so value need not be the same
                            // delegate instance that was added.
                            if (((esh.m_OnDocumentClosedDelegate != null) 
                                        && esh.m_OnDocumentClosedDelegate.Equals(value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(esh.m_dwCookie);
                                // For example, with only this one helper left, count is 1, so the
                                // connection point is released and both fields go back to null.
                                if ((count == 1))
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Leaves the loop at once; index and count no longer describe the
                                // list after RemoveAt.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        //*************************************************************
        // 
        // Implementation of the _DFramerCtlEvents_OnActivationChangeEventHandler
        // event.  
        // 
        //*************************************************************
        public event _DFramerCtlEvents_OnActivationChangeEventHandler OnActivationChange
        {
            // The OnActivationChange subscription follows the same add path; the shared lock also
            // serialises it with every other event.
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // Null here either before any subscription or after the last remove tore the
                    // connection down.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    _DFramerCtlEvents_SinkHelper esh = new _DFramerCtlEvents_SinkHelper();
                    int cookie = 0;
                    this.m_ConnectionPoint.Advise(esh, out cookie);
                    esh.m_dwCookie = cookie;
                    // Stored only in the OnActivationChange field; remove for this event reads
                    // this field.
                    esh.m_OnActivationChangeDelegate = value;
                    this.m_aEventSinkHelpers.Add(esh);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            // A no-op when the list is null or holds no equal OnActivationChange handler.
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++)
                        {
                            _DFramerCtlEvents_SinkHelper esh = ((_DFramerCtlEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            if (((esh.m_OnActivationChangeDelegate != null) 
                                        && esh.m_OnActivationChangeDelegate.Equals(value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(esh.m_dwCookie);
                                // Teardown depends on the total helper count across events, taken
                                // before RemoveAt.
                                if ((count == 1))
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        //*************************************************************
        // 
        // Implementation of the _DFramerCtlEvents_BeforeDocumentClosedEventHandler
        // event.  
        // 
        //*************************************************************
        public event _DFramerCtlEvents_BeforeDocumentClosedEventHandler BeforeDocumentClosed
        {
            // BeforeDocumentClosed gets its own advisory per add, like every other event here.
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    _DFramerCtlEvents_SinkHelper esh = new _DFramerCtlEvents_SinkHelper();
                    int cookie = 0;
                    // A new sink per subscription, so each one can be unadvised separately by its
                    // own cookie.
                    this.m_ConnectionPoint.Advise(esh, out cookie);
                    esh.m_dwCookie = cookie;
                    // Remove for BeforeDocumentClosed finds the helper through this field.
                    esh.m_BeforeDocumentClosedDelegate = value;
                    this.m_aEventSinkHelpers.Add(esh);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            // Drops the earliest matching BeforeDocumentClosed helper, then unadvises it with its
            // cookie.
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++)
                        {
                            _DFramerCtlEvents_SinkHelper esh = ((_DFramerCtlEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            if (((esh.m_BeforeDocumentClosedDelegate != null) 
                                        && esh.m_BeforeDocumentClosedDelegate.Equals(value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(esh.m_dwCookie);
                                // A count of 1 before removal means the list is now empty, so the
                                // connection point is released.
                                if ((count == 1))
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        //*************************************************************
        // 
        // Implementation of the _DFramerCtlEvents_BeforeDocumentSavedEventHandler
        // event.  
        // 
        //*************************************************************
        public event _DFramerCtlEvents_BeforeDocumentSavedEventHandler BeforeDocumentSaved
        {
            // BeforeDocumentSaved subscriptions are advised one by one, like the others.
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // Init creates the list too, so the Add below never sees a null list.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    _DFramerCtlEvents_SinkHelper esh = new _DFramerCtlEvents_SinkHelper();
                    int cookie = 0;
                    this.m_ConnectionPoint.Advise(esh, out cookie);
                    esh.m_dwCookie = cookie;
                    // Only this field holds the handler; remove for BeforeDocumentSaved compares
                    // against it.
                    esh.m_BeforeDocumentSavedDelegate = value;
                    this.m_aEventSinkHelpers.Add(esh);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            // Unsubscribing an unknown BeforeDocumentSaved handler leaves every advisory in place.
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++)
                        {
                            _DFramerCtlEvents_SinkHelper esh = ((_DFramerCtlEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            if (((esh.m_BeforeDocumentSavedDelegate != null) 
                                        && esh.m_BeforeDocumentSavedDelegate.Equals(value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(esh.m_dwCookie);
                                // Teardown here also ends any connection state used by other
                                // events, since no helper of any kind remains.
                                if ((count == 1))
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        //*************************************************************
        // 
        // Implementation of the _DFramerCtlEvents_OnPrintPreviewExitEventHandler
        // event.  
        // 
        //*************************************************************
        public event _DFramerCtlEvents_OnPrintPreviewExitEventHandler OnPrintPreviewExit
        {
            // OnPrintPreviewExit subscriptions take the same path: lock, connect if needed,
            // advise, keep the helper.
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    _DFramerCtlEvents_SinkHelper esh = new _DFramerCtlEvents_SinkHelper();
                    int cookie = 0;
                    // The helper is passed as the sink; if Advise fails, the exception leaves the
                    // add with nothing kept.
                    this.m_ConnectionPoint.Advise(esh, out cookie);
                    esh.m_dwCookie = cookie;
                    // Remove for OnPrintPreviewExit compares against this field.
                    esh.m_OnPrintPreviewExitDelegate = value;
                    this.m_aEventSinkHelpers.Add(esh);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            // Removes at most one OnPrintPreviewExit subscription per call.
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++)
                        {
                            _DFramerCtlEvents_SinkHelper esh = ((_DFramerCtlEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            if (((esh.m_OnPrintPreviewExitDelegate != null) 
                                        && esh.m_OnPrintPreviewExitDelegate.Equals(value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(esh.m_dwCookie);
                                // The connection point is released only when this removal empties
                                // the shared list.
                                if ((count == 1))
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        //*************************************************************
        // 
        // Implementation of the _DFramerCtlEvents_OnSaveCompletedEventHandler
        // event.  
        // 
        //*************************************************************
        public event _DFramerCtlEvents_OnSaveCompletedEventHandler OnSaveCompleted
        {
            // OnSaveCompleted subscriptions are advised one per handler, under the shared lock.
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    _DFramerCtlEvents_SinkHelper esh = new _DFramerCtlEvents_SinkHelper();
                    int cookie = 0;
                    this.m_ConnectionPoint.Advise(esh, out cookie);
                    esh.m_dwCookie = cookie;
                    // Only this field carries the handler; remove for OnSaveCompleted looks here.
                    esh.m_OnSaveCompletedDelegate = value;
                    this.m_aEventSinkHelpers.Add(esh);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            // Finds the earliest equal OnSaveCompleted handler and unadvises its cookie. Other
            // matches stay until later removes.
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++)
                        {
                            _DFramerCtlEvents_SinkHelper esh = ((_DFramerCtlEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            if (((esh.m_OnSaveCompletedDelegate != null) 
                                        && esh.m_OnSaveCompletedDelegate.Equals(value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(esh.m_dwCookie);
                                // Example: after three adds and two removes, the third remove sees
                                // count 1 and releases the connection point.
                                if ((count == 1))
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        //*************************************************************
        // 
        // Implementation of the _DFramerCtlEvents_OnPrintCompletedEventHandler
        // event.  
        // 
        //*************************************************************
        public event _DFramerCtlEvents_OnPrintCompletedEventHandler OnPrintCompleted
        {
            // OnPrintCompleted subscriptions follow the same add path.
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    _DFramerCtlEvents_SinkHelper esh = new _DFramerCtlEvents_SinkHelper();
                    int cookie = 0;
                    this.m_ConnectionPoint.Advise(esh, out cookie);
                    esh.m_dwCookie = cookie;
                    // Remove for OnPrintCompleted matches against this field only.
                    esh.m_OnPrintCompletedDelegate = value;
                    this.m_aEventSinkHelpers.Add(esh);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            // Unadvises and drops the first equal OnPrintCompleted helper. A null list or no match
            // changes nothing.
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < count); index++)
                        {
                            _DFramerCtlEvents_SinkHelper esh = ((_DFramerCtlEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            if (((esh.m_OnPrintCompletedDelegate != null) 
                                        && esh.m_OnPrintCompletedDelegate.Equals(value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(esh.m_dwCookie);
                                // Last helper across all events: release and reset so a later add
                                // reconnects through Init.
                                if ((count == 1))
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The cast runs at once, so an object that does not implement IConnectionPointContainer
        /// throws InvalidCastException here. A null container gets through and fails only at the
        /// first add. No COM call is made until a handler is added.
        /// </summary>
        public _DFramerCtlEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Only suppresses finalization. Advisories made by add stay in place, and the connection
        /// point stays held, until their handlers are removed.
        /// </summary>
        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }
    }
}
