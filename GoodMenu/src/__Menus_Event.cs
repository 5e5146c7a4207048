/*
 * Provides the managed Click event for the menu component's outgoing interface. ComEventInterface
 * routes subscriptions on __Menus_Event to __Menus_EventProvider. The provider finds the
 * connection point on the first add, advises one __Menus_SinkHelper per handler and keeps the
 * sinks in a list. Removing the last handler, calling Dispose, or finalization unadvises whatever
 * remains and releases the connection point; every change is made while locked on the provider.
 */
namespace GoodMenu {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The .NET event of __Menus; adding a handler on a MenusClass goes through __Menus_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(__Menus), typeof(__Menus_EventProvider)), ComVisible(false)]
    public interface __Menus_Event {
        event __Menus_ClickEventHandler Click;
    }

    /// <summary>
    /// Connects each handler to the component's connection point through its own sink.
    /// </summary>
    internal sealed class __Menus_EventProvider : __Menus_Event, IDisposable {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;

        public __Menus_EventProvider(object container) {
            // The cast throws unless the object is a connection point container.
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
        }

        public event __Menus_ClickEventHandler Click {
            add {
                lock (this) {
                    // Looked up lazily on the first add, and again after Dispose has reset it to
                    // null.
                    if (m_ConnectionPoint == null) {
                        Guid iid = typeof(__Menus).GUID;
                        m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);
                        m_aEventSinkHelpers = new ArrayList();
                    }
                    __Menus_SinkHelper sink = new __Menus_SinkHelper();
                    // The cookie from Advise is kept in the sink so remove can end exactly this
                    // connection.
                    m_ConnectionPoint.Advise(sink, out sink.m_dwCookie);
                    sink.m_ClickDelegate = value;
                    m_aEventSinkHelpers.Add(sink);
                }
            }
            remove {
                lock (this) {
                    // The null test makes remove a no-op before any add or after Dispose.
                    for (int i = 0; m_aEventSinkHelpers != null && i < m_aEventSinkHelpers.Count; i++) {
                        __Menus_SinkHelper sink = (__Menus_SinkHelper)m_aEventSinkHelpers[i];
                        // Only the first matching sink is removed, so a handler added twice needs
                        // two removes.
                        if (sink.m_ClickDelegate != null && sink.m_ClickDelegate.Equals(value)) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if (m_aEventSinkHelpers.Count == 0) {
                                // An empty list means no connection is left, so the point is
                                // released and the next add looks it up again.
                                Dispose();
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unadvises the sinks still connected and releases the connection point.
        /// </summary>
        public void Dispose() {
            lock (this) {
                // The null check makes a second Dispose, or the finalizer after Dispose, do
                // nothing.
                if (m_ConnectionPoint != null) {
                    foreach (__Menus_SinkHelper sink in m_aEventSinkHelpers) {
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
        }

        ~__Menus_EventProvider() {
            Dispose();
        }
    }
}
