/*
 * Turns the COM control's outgoing events into .NET events, with warning 1591 about missing XML
 * comments switched off for the file. The provider wraps the control's connection point container
 * and looks up the __QXPictureBox connection point when the first handler is added. Every handler
 * added after that gets a new sink helper, which is advised to obtain a cookie, receives the
 * handler in its field for that event, and is kept in a list. Removing a handler finds the sink
 * whose field for that event equals the handler, unadvises it by cookie, and disposes the provider
 * when the list becomes empty, so a later add looks up the connection point again. All of this
 * runs under a lock on the provider.
 */
#pragma warning disable 1591

namespace TransPictureBox
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The .NET events of __QXPictureBox; adding a handler on a QXPictureBoxClass goes through
    /// __QXPictureBox_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(__QXPictureBox), typeof(__QXPictureBox_EventProvider))]
    [ComVisible(false)]
    public interface __QXPictureBox_Event
    {
        event __QXPictureBox_ClickEventHandler Click;
        event __QXPictureBox_DblClickEventHandler DblClick;
        event __QXPictureBox_KeyPressEventHandler KeyPress;
        event __QXPictureBox_KeyUpEventHandler KeyUp;
        event __QXPictureBox_KeyDownEventHandler KeyDown;
        event __QXPictureBox_MouseMoveEventHandler MouseMove;
        event __QXPictureBox_MouseDownEventHandler MouseDown;
        event __QXPictureBox_MouseUpEventHandler MouseUp;
    }

    /// <summary>
    /// Connects each handler to the control's connection point through its own sink, which carries only that
    /// handler's delegate.
    /// </summary>
    internal sealed class __QXPictureBox_EventProvider : __QXPictureBox_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and used only to find the connection point.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sinks in the order they were added; null until the first add and again after Dispose,
        /// always together with m_ConnectionPoint.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value here is what makes Advise look the connection point up again.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;

        public __QXPictureBox_EventProvider(object container)
        {
            // Casting a COM object to the interface queries for it; an object that does not
            // implement it throws InvalidCastException here.
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
        }

        public event __QXPictureBox_ClickEventHandler Click
        {
            // Each add creates its own sink, so adding the same handler twice advises twice, and a
            // single remove disconnects only the first match.
            add { Advise(sink => sink.m_ClickDelegate = value); }
            remove { Unadvise(sink => sink.m_ClickDelegate, value); }
        }

        public event __QXPictureBox_DblClickEventHandler DblClick
        {
            add { Advise(sink => sink.m_DblClickDelegate = value); }
            remove { Unadvise(sink => sink.m_DblClickDelegate, value); }
        }

        public event __QXPictureBox_KeyPressEventHandler KeyPress
        {
            add { Advise(sink => sink.m_KeyPressDelegate = value); }
            remove { Unadvise(sink => sink.m_KeyPressDelegate, value); }
        }

        public event __QXPictureBox_KeyUpEventHandler KeyUp
        {
            add { Advise(sink => sink.m_KeyUpDelegate = value); }
            remove { Unadvise(sink => sink.m_KeyUpDelegate, value); }
        }

        public event __QXPictureBox_KeyDownEventHandler KeyDown
        {
            add { Advise(sink => sink.m_KeyDownDelegate = value); }
            remove { Unadvise(sink => sink.m_KeyDownDelegate, value); }
        }

        public event __QXPictureBox_MouseMoveEventHandler MouseMove
        {
            add { Advise(sink => sink.m_MouseMoveDelegate = value); }
            remove { Unadvise(sink => sink.m_MouseMoveDelegate, value); }
        }

        public event __QXPictureBox_MouseDownEventHandler MouseDown
        {
            add { Advise(sink => sink.m_MouseDownDelegate = value); }
            remove { Unadvise(sink => sink.m_MouseDownDelegate, value); }
        }

        public event __QXPictureBox_MouseUpEventHandler MouseUp
        {
            add { Advise(sink => sink.m_MouseUpDelegate = value); }
            remove { Unadvise(sink => sink.m_MouseUpDelegate, value); }
        }

        /// <summary>
        /// Creates the connection point and the list together, which keeps the rule that both are
        /// null or neither is.
        /// </summary>
        private void Advise(Action<__QXPictureBox_SinkHelper> setDelegate)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // The interface ID comes from the Guid of the __QXPictureBox type.
                    Guid iid = typeof(__QXPictureBox).GUID;
                    m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);
                    m_aEventSinkHelpers = new ArrayList();
                }
                __QXPictureBox_SinkHelper sink = new __QXPictureBox_SinkHelper();
                // Advise writes the cookie into the sink, and that cookie is what Unadvise and
                // Dispose later need.
                m_ConnectionPoint.Advise(sink, out sink.m_dwCookie);
                setDelegate(sink);
                // The sink joins the list only after Advise succeeds, so a failing Advise leaves
                // no entry to unadvise.
                m_aEventSinkHelpers.Add(sink);
            }
        }

        private void Unadvise(Func<__QXPictureBox_SinkHelper, Delegate> getDelegate, Delegate handler)
        {
            lock (this)
            {
                // The null check makes removal a no-op when nothing was ever added or after
                // Dispose; a handler that was never added is also ignored.
                for (int i = 0; m_aEventSinkHelpers != null && i < m_aEventSinkHelpers.Count; i++)
                {
                    __QXPictureBox_SinkHelper sink = (__QXPictureBox_SinkHelper)m_aEventSinkHelpers[i];
                    Delegate d = getDelegate(sink);
                    // Only the field for this event is compared, so a Click handler cannot match a
                    // sink that holds the same delegate for KeyUp; delegate Equals compares target
                    // and method.
                    if (d != null && d.Equals(handler))
                    {
                        // The sink leaves the list before Unadvise runs, so if Unadvise throws,
                        // the sink is already gone from the list.
                        m_aEventSinkHelpers.RemoveAt(i);
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                        if (m_aEventSinkHelpers.Count == 0)
                        {
                            // With no sinks left, Dispose only releases the connection point and
                            // clears both fields.
                            Dispose();
                        }
                        // Stops after one match, because removal shifts the indices and each
                        // remove handles a single sink.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Unadvises the sinks still connected and releases the connection point.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    // Sinks whose handlers were never removed are disconnected here by their
                    // cookies.
                    foreach (__QXPictureBox_SinkHelper sink in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                    }
                    // Releases the runtime wrapper's reference to the connection point before the
                    // field is cleared.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
        }

        /// <summary>
        /// If handlers were never all removed, the finalizer still unadvises them and releases the
        /// connection point.
        /// </summary>
        ~__QXPictureBox_EventProvider()
        {
            Dispose();
        }
    }
}
#pragma warning restore 1591
