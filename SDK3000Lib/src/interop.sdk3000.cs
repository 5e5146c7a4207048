/*
 * Connects .NET DblClick handlers to a COM event source. Each added handler gets its own sink
 * helper, which is advised on the connection point found in the wrapped container. The returned
 * cookie is stored with the helper so that the handler can later be unadvised. The connection
 * point and the helper list are created on the first add and shared under a lock on the provider
 * instance. Removing the only remaining helper releases the connection point and clears both
 * fields, so the next add runs Init again.
 */
namespace SDK3000Lib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    internal sealed partial class _DSDK3000Events_EventProvider : _DSDK3000Events_Event, System.IDisposable
    {
        
        /// <summary>
        /// Cast from the constructor argument; Init finds the event interface's connection point
        /// through it.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper per advised handler; it is null before Init and after the last
        /// helper is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint tempConnectionPoint = null;
            System.Guid tempGUID;
            // Identifies the event interface to look up; changing these bytes makes
            // FindConnectionPoint search for a different interface.
            tempGUID = new System.Guid(new byte[] {
                        248,
                        145,
                        225,
                        105,
                        130,
                        184,
                        232,
                        71,
                        134,
                        203,
                        196,
                        45,
                        115,
                        230,
                        70,
                        133});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempGUID, out tempConnectionPoint);
            this.m_ConnectionPoint = tempConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_DblClick(_DSDK3000Events_DblClickEventHandler handler)
        {
            // Locking on this serializes add and remove, since both read and replace the shared
            // fields.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Null means setup has not happened yet or was undone by removing the last
                // handler.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DSDK3000Events_SinkHelper corSink = new _DSDK3000Events_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(corSink, out cookie);
                // The cookie is kept so remove_DblClick can pass it to Unadvise.
                corSink.m_dwCookie = cookie;
                corSink.m_DblClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(corSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_DblClick(_DSDK3000Events_DblClickEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers == null))
                {
                    return;
                }
                // The count is read before anything is removed; the loop breaks right after a
                // removal, so shifted indexes are never visited.
                int aEventSinkCount = this.m_aEventSinkHelpers.Count;
                int i = 0;
                if ((0 < aEventSinkCount))
                {
                    do
                    {
                        _DSDK3000Events_SinkHelper casted = ((_DSDK3000Events_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Only the first helper whose delegate equals the handler is removed, so a
                        // handler added twice needs two removes.
                        if (((casted.m_DblClickDelegate != null) 
                                    && casted.m_DblClickDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(casted.m_dwCookie);
                            // When the list held exactly one helper, removing it leaves it empty,
                            // so the connection point is released and both fields reset.
                            if ((aEventSinkCount > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        i = (i + 1);
                    }
                    while ((i < aEventSinkCount));
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The argument must implement UCOMIConnectionPointContainer, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public _DSDK3000Events_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }
        
        public void Dispose()
        {
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
}
