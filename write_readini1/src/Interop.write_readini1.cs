/*
 * Connects a COM object's connection-point events (mouse up, move and down; key up, press and
 * down; double click; click) to .NET delegates. The constructor keeps the object's
 * connection-point container. The first add call runs Init, which finds the connection point and
 * creates the sink list. Each add advises a new sink and stores its cookie and delegate. Each
 * remove unadvises the first matching sink, and the remove that empties the list releases the
 * connection point so the next add starts over. All add and remove calls hold the monitor on this
 * instance.
 */
namespace write_readini1
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security.Permissions;

    internal sealed partial class __write_readini_EventProvider : __write_readini_Event, IDisposable
    {
        /// <summary>
        /// Set only by the constructor; Init queries it each time the connection is set up again.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add call, across all eight event kinds. It is null
        /// before the first add and becomes null again after the last sink is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected. The add methods test it to decide whether to run Init, and the
        /// remove that empties the sink list sets it back to null.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point and starts an empty sink list. It is called only while the
        /// monitor is held and only when m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint tmpConnectionPoint;
            System.Guid g;
            // The Guid(byte[]) constructor needs exactly 16 bytes; these form the interface ID of
            // the event interface whose connection point is requested.
            byte[] g_bytes = new byte[]{242, 189, 109, 46, 84, 79, 249, 67, 185, 99, 191, 237, 152, 209, 32, 42};
            g = new System.Guid(g_bytes);
            // If this lookup fails, neither field has been assigned yet, so m_ConnectionPoint
            // stays null and the next add tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmpConnectionPoint);
            // Assigned only after the lookup returns, so the null test in the add methods still
            // means not connected.
            m_ConnectionPoint = tmpConnectionPoint;
            // Starting a fresh list is sound because Init runs only when m_ConnectionPoint is
            // null, and every path that nulls it also nulls this list.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call registers a separate sink, so adding the same handler twice advises twice and
        /// needs two removes.
        /// </summary>
        public void add_MouseUp(__write_readini_MouseUpEventHandler h)
        {
            // Keeps add and remove calls on this instance from interleaving over Init, the sink
            // list and the connection point.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Lazy setup: the first add, or the first add after all sinks were removed,
                // connects to the source.
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // The sink is the object the COM source calls back; each sink carries the delegate
                // for one event kind.
                __write_readini_SinkHelper sink = new __write_readini_SinkHelper();
                int cookie = 0;
                // Advise hands the sink to the connection point and returns a cookie for this
                // registration. If it throws, the sink is never added to the list.
                m_ConnectionPoint.Advise(sink, out cookie);
                // The cookie is the only key Unadvise accepts, so it must be stored with the sink.
                sink.m_dwCookie = cookie;
                // Only the MouseUp slot is filled. The remove methods for the other events skip
                // this sink because their own delegate field on it is null.
                sink.m_MouseUpDelegate = h;
                m_aEventSinkHelpers.Add(sink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes at most one registration: the first sink, in add order, whose MouseUp delegate
        /// equals h. An unknown handler, or a call before any add, changes nothing.
        /// </summary>
        public void remove_MouseUp(__write_readini_MouseUpEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // The list is null before the first add and after the last remove; treating that
                // as zero makes the loop a no-op.
                System.Int32 count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                // count is read once before the loop. The shrinking list does not matter because
                // the loop exits right after its only RemoveAt.
                for (System.Int32 i = 0;(i < count);i = (i + 1))
                {
                    __write_readini_SinkHelper sink = ((__write_readini_SinkHelper) (m_aEventSinkHelpers[i]));
                    // Delegate equality compares the target and method, so a delegate newly built
                    // from the same instance and method matches one added earlier.
                    if (((!((sink.m_MouseUpDelegate == null)) && sink.m_MouseUpDelegate.Equals(h))))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        // Tells the source to stop calling this sink, using the cookie saved at
                        // add time.
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        // count was taken before RemoveAt, so 1 means the list is now empty. The
                        // list is shared by all event kinds: with one MouseUp sink and one Click
                        // sink, removing MouseUp sees count 2 and keeps the connection.
                        if ((count == 1))
                        {
                            // Releases the runtime callable wrapper's reference to the connection
                            // point. Both fields are then nulled together so the next add runs
                            // Init.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Stops at the first match. If h was added twice, the second registration
                        // stays until another remove.
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Same steps as add_MouseUp; the handler goes into the MouseMove slot of its own new sink.
        /// </summary>
        public void add_MouseMove(__write_readini_MouseMoveEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // A new sink per call, even when a sink for another event kind already exists.
                __write_readini_SinkHelper sink = new __write_readini_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                // Set after Advise has returned, alongside the cookie, before the sink joins the
                // list.
                sink.m_MouseMoveDelegate = h;
                m_aEventSinkHelpers.Add(sink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Matches only on the MouseMove slot, so sinks added for other events are never removed
        /// here.
        /// </summary>
        public void remove_MouseMove(__write_readini_MouseMoveEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                System.Int32 count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (System.Int32 i = 0;(i < count);i = (i + 1))
                {
                    __write_readini_SinkHelper sink = ((__write_readini_SinkHelper) (m_aEventSinkHelpers[i]));
                    // Sinks whose MouseMove slot is null belong to other events and are passed
                    // over.
                    if (((!((sink.m_MouseMoveDelegate == null)) && sink.m_MouseMoveDelegate.Equals(h))))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        // Released only when this was the last sink of any kind, not merely the
                        // last MouseMove sink.
                        if ((count == 1))
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers h for MouseDown with a fresh sink and cookie; Init runs first if no connection
        /// exists.
        /// </summary>
        public void add_MouseDown(__write_readini_MouseDownEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                __write_readini_SinkHelper sink = new __write_readini_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                // Only the MouseDown slot is filled; the other delegate slots on this sink stay
                // null.
                sink.m_MouseDownDelegate = h;
                m_aEventSinkHelpers.Add(sink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Undoes one add_MouseDown for an equal delegate; calling it with an unregistered handler
        /// has no effect.
        /// </summary>
        public void remove_MouseDown(__write_readini_MouseDownEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                System.Int32 count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (System.Int32 i = 0;(i < count);i = (i + 1))
                {
                    __write_readini_SinkHelper sink = ((__write_readini_SinkHelper) (m_aEventSinkHelpers[i]));
                    // The null test comes first so Equals is never called on an empty slot.
                    if (((!((sink.m_MouseDownDelegate == null)) && sink.m_MouseDownDelegate.Equals(h))))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        if ((count == 1))
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers h for KeyUp; as with every add, a second call with the same handler creates a
        /// second registration.
        /// </summary>
        public void add_KeyUp(__write_readini_KeyUpEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                __write_readini_SinkHelper sink = new __write_readini_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                // Only the KeyUp slot is filled, which is what lets remove_KeyUp tell its sinks
                // apart in the shared list.
                sink.m_KeyUpDelegate = h;
                m_aEventSinkHelpers.Add(sink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Undoes the earliest remaining add_KeyUp for an equal delegate.
        /// </summary>
        public void remove_KeyUp(__write_readini_KeyUpEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                System.Int32 count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (System.Int32 i = 0;(i < count);i = (i + 1))
                {
                    __write_readini_SinkHelper sink = ((__write_readini_SinkHelper) (m_aEventSinkHelpers[i]));
                    // For example, with sinks [KeyUp A, Click B, KeyUp A], removing A takes index
                    // 0, and the later KeyUp A stays registered.
                    if (((!((sink.m_KeyUpDelegate == null)) && sink.m_KeyUpDelegate.Equals(h))))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        if ((count == 1))
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers h for KeyPress with a new sink; the list and connection point are created on
        /// demand.
        /// </summary>
        public void add_KeyPress(__write_readini_KeyPressEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                __write_readini_SinkHelper sink = new __write_readini_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                // Only the KeyPress slot is filled on this sink.
                sink.m_KeyPressDelegate = h;
                m_aEventSinkHelpers.Add(sink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Undoes one KeyPress registration; the connection point is released only if this leaves
        /// the shared list empty.
        /// </summary>
        public void remove_KeyPress(__write_readini_KeyPressEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                System.Int32 count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (System.Int32 i = 0;(i < count);i = (i + 1))
                {
                    __write_readini_SinkHelper sink = ((__write_readini_SinkHelper) (m_aEventSinkHelpers[i]));
                    // Sinks added for other events have a null KeyPress slot and never match.
                    if (((!((sink.m_KeyPressDelegate == null)) && sink.m_KeyPressDelegate.Equals(h))))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        if ((count == 1))
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers h for KeyDown with a new sink and cookie.
        /// </summary>
        public void add_KeyDown(__write_readini_KeyDownEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                __write_readini_SinkHelper sink = new __write_readini_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                // Only the KeyDown slot is filled on this sink.
                sink.m_KeyDownDelegate = h;
                m_aEventSinkHelpers.Add(sink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Undoes the first KeyDown registration whose delegate equals h.
        /// </summary>
        public void remove_KeyDown(__write_readini_KeyDownEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                System.Int32 count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (System.Int32 i = 0;(i < count);i = (i + 1))
                {
                    __write_readini_SinkHelper sink = ((__write_readini_SinkHelper) (m_aEventSinkHelpers[i]));
                    // The match stops the search, so only one registration is removed per call.
                    if (((!((sink.m_KeyDownDelegate == null)) && sink.m_KeyDownDelegate.Equals(h))))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        if ((count == 1))
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers h for DblClick, running Init first when not connected.
        /// </summary>
        public void add_DblClick(__write_readini_DblClickEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                __write_readini_SinkHelper sink = new __write_readini_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                // Only the DblClick slot is filled on this sink.
                sink.m_DblClickDelegate = h;
                m_aEventSinkHelpers.Add(sink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Undoes one DblClick registration; if the list is null, the loop never runs.
        /// </summary>
        public void remove_DblClick(__write_readini_DblClickEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                System.Int32 count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (System.Int32 i = 0;(i < count);i = (i + 1))
                {
                    __write_readini_SinkHelper sink = ((__write_readini_SinkHelper) (m_aEventSinkHelpers[i]));
                    // Sinks with a null DblClick slot belong to other events and are passed over.
                    if (((!((sink.m_DblClickDelegate == null)) && sink.m_DblClickDelegate.Equals(h))))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        if ((count == 1))
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers h for Click with a new sink and cookie.
        /// </summary>
        public void add_Click(__write_readini_ClickEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                __write_readini_SinkHelper sink = new __write_readini_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                // Only the Click slot is filled on this sink.
                sink.m_ClickDelegate = h;
                m_aEventSinkHelpers.Add(sink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Undoes the first Click registration whose delegate equals h.
        /// </summary>
        public void remove_Click(__write_readini_ClickEventHandler h)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                System.Int32 count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (System.Int32 i = 0;(i < count);i = (i + 1))
                {
                    __write_readini_SinkHelper sink = ((__write_readini_SinkHelper) (m_aEventSinkHelpers[i]));
                    // Sinks with a null Click slot belong to other events and are passed over.
                    if (((!((sink.m_ClickDelegate == null)) && sink.m_ClickDelegate.Equals(h))))
                    {
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        if ((count == 1))
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Only stores the event source; no connection point is looked up until the first add.
        /// </summary>
        public __write_readini_EventProvider(object container)
        {
            // Casting a COM object to this interface queries it for that interface, and the cast
            // throws InvalidCastException if the object does not provide it.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer) (container));
        }
        public void Dispose()
        {
            // Unadvises every sink still connected and releases the connection point.
            ReleaseSinks();
            // Called once the sinks have been unadvised, so the runtime can skip finalization for
            // this instance.
            System.GC.SuppressFinalize(this);
        }
    }
}
