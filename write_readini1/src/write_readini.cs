/*
 * Declares the COM interop surface of an INI-reading ActiveX control. Calls go out through the
 * default interface _write_readini, which the coclass write_readiniClass implements with extern
 * InternalCall members, so every call reaches the COM object. Events come back the other way: the
 * control calls the dispatch interface __write_readini on a __write_readini_SinkHelper, which
 * forwards each call to a stored delegate. The .NET events of __write_readini_Event are routed
 * through __write_readini_EventProvider. ReleaseSinks ends this path by unadvising each sink by
 * its cookie and then dropping the connection point.
 */
namespace write_readini1
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Default interface of the INI control, with the members Axwrite_readini calls. The control's IID and the
    /// DispIds of ReadINI and PutINI are not known from these files, so the interface is not marked as an
    /// imported COM interface.
    /// </summary>
    public interface _write_readini
    {
        /// <summary>
        /// These DispIds identify each member when it is reached through IDispatch.
        /// write_readiniClass repeats the same numbers, so a change must be made in both places.
        /// </summary>
        [DispId(1073938438)]
        string keydisp { get; set; }
        [DispId(1745027076)]
        int BackColor { get; set; }
        [DispId(1745027075)]
        int ForeColor { get; set; }
        [DispId(1745027074)]
        bool Enabled { get; set; }
        /// <summary>
        /// OLE reserves negative DispIds for standard members. Here they mark Font and Refresh.
        /// </summary>
        [DispId(-512)]
        stdole.StdFont Font { get; set; }
        [DispId(1745027073)]
        short BackStyle { get; set; }
        [DispId(1745027072)]
        short BorderStyle { get; set; }
        [DispId(-550)]
        void Refresh();
        /// <summary>
        /// Reads the value of keyName in section appName of the INI file fileName.
        /// </summary>
        string ReadINI(ref string appName, ref string keyName, ref string fileName);
        /// <summary>
        /// Writes strinp as the value of keyName in section appName of the INI file fileName.
        /// </summary>
        int PutINI(ref string appName, ref string keyName, ref string strinp, ref string fileName);
    }

    /// <summary>
    /// Coclass interface of the control (same IID as _write_readini).
    /// </summary>
    public interface write_readini : _write_readini, __write_readini_Event
    {
    }

    /// <summary>
    /// The control's coclass; its CLSID is the one Axwrite_readini creates.
    /// </summary>
    [ComImport, Guid("0CBBC754-3F39-4A67-9095-4C9A357B4E74"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FControl), ComSourceInterfaces("write_readini1.__write_readini\0\0")]
    public class write_readiniClass : _write_readini, write_readini, __write_readini_Event
    {
        /// <summary>
        /// Every member is extern with InternalCall, so the class has no managed body and each
        /// access is carried out by the COM object.
        /// </summary>
        [DispId(1073938438)]
        public virtual extern string keydisp { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027076)]
        public virtual extern int BackColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027075)]
        public virtual extern int ForeColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027074)]
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(-512)]
        public virtual extern stdole.StdFont Font { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027073)]
        public virtual extern short BackStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027072)]
        public virtual extern short BorderStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(-550), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
        /// <summary>
        /// ReadINI and PutINI carry no DispId, unlike the other members. All of their strings are
        /// passed by ref, so the control may write back into the caller's variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ReadINI(ref string appName, ref string keyName, ref string fileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int PutINI(ref string appName, ref string keyName, ref string strinp, ref string fileName);
        /// <summary>
        /// The events are extern too. Adding or removing a handler goes through the
        /// ComEventInterface binding, not through code in this class.
        /// </summary>
        public virtual extern event __write_readini_ClickEventHandler Click;
        public virtual extern event __write_readini_DblClickEventHandler DblClick;
        public virtual extern event __write_readini_KeyDownEventHandler KeyDown;
        public virtual extern event __write_readini_KeyPressEventHandler KeyPress;
        public virtual extern event __write_readini_KeyUpEventHandler KeyUp;
        public virtual extern event __write_readini_MouseDownEventHandler MouseDown;
        public virtual extern event __write_readini_MouseMoveEventHandler MouseMove;
        public virtual extern event __write_readini_MouseUpEventHandler MouseUp;
    }

    /// <summary>
    /// Outgoing events of the control, called through IDispatch. The DispIds follow the order in which the
    /// event provider and Axwrite_readini list the events, reversed, as they do for the picture box control.
    /// </summary>
    [ComImport, Guid("2E6DBDF2-4F54-43F9-B963-BFED98D1202A"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface __write_readini
    {
        /// <summary>
        /// The control calls each event by its DispId, 1 to 8. Renumbering a method changes which
        /// delegate receives that event. PreserveSig keeps the dispatch signature exactly as
        /// declared.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Click();
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DblClick();
        /// <summary>
        /// [In, Out] ref lets a handler change KeyCode or Shift, and the new value is returned to
        /// the control.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyDown([In, Out] ref short KeyCode, [In, Out] ref short Shift);
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyPress([In, Out] ref short KeyAscii);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyUp([In, Out] ref short KeyCode, [In, Out] ref short Shift);
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseDown([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseMove([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseUp([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);
    }

    /// <summary>
    /// The .NET events of __write_readini; adding a handler on a write_readiniClass goes through
    /// __write_readini_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(__write_readini), typeof(__write_readini_EventProvider)), ComVisible(false)]
    public interface __write_readini_Event
    {
        /// <summary>
        /// Each event pairs with the same-named __write_readini method and a delegate of matching
        /// parameters.
        /// </summary>
        event __write_readini_ClickEventHandler Click;
        event __write_readini_DblClickEventHandler DblClick;
        event __write_readini_KeyDownEventHandler KeyDown;
        event __write_readini_KeyPressEventHandler KeyPress;
        event __write_readini_KeyUpEventHandler KeyUp;
        event __write_readini_MouseDownEventHandler MouseDown;
        event __write_readini_MouseMoveEventHandler MouseMove;
        event __write_readini_MouseUpEventHandler MouseUp;
    }

    /// <summary>
    /// The delegates are ComVisible(false), so only managed code sees them; COM uses
    /// __write_readini instead.
    /// </summary>
    [ComVisible(false)]
    public delegate void __write_readini_ClickEventHandler();

    [ComVisible(false)]
    public delegate void __write_readini_DblClickEventHandler();

    /// <summary>
    /// The parameter lists match __write_readini exactly, which lets the sink helper pass its refs
    /// straight through.
    /// </summary>
    [ComVisible(false)]
    public delegate void __write_readini_KeyDownEventHandler([In, Out] ref short KeyCode, [In, Out] ref short Shift);

    [ComVisible(false)]
    public delegate void __write_readini_KeyPressEventHandler([In, Out] ref short KeyAscii);

    [ComVisible(false)]
    public delegate void __write_readini_KeyUpEventHandler([In, Out] ref short KeyCode, [In, Out] ref short Shift);

    [ComVisible(false)]
    public delegate void __write_readini_MouseDownEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);

    [ComVisible(false)]
    public delegate void __write_readini_MouseMoveEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);

    [ComVisible(false)]
    public delegate void __write_readini_MouseUpEventHandler([In, Out] ref short Button, [In, Out] ref short Shift, [In, Out] ref float X, [In, Out] ref float Y);

    /// <summary>
    /// Receives the control's events for one connection and forwards each to its delegate; a null delegate
    /// drops the event.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __write_readini_SinkHelper : __write_readini
    {
        /// <summary>
        /// The fields are public so code outside the class can set a delegate per event. Any field
        /// left null means that event is ignored.
        /// </summary>
        public __write_readini_ClickEventHandler m_ClickDelegate;
        public __write_readini_DblClickEventHandler m_DblClickDelegate;
        public __write_readini_KeyDownEventHandler m_KeyDownDelegate;
        public __write_readini_KeyPressEventHandler m_KeyPressDelegate;
        public __write_readini_KeyUpEventHandler m_KeyUpDelegate;
        public __write_readini_MouseDownEventHandler m_MouseDownDelegate;
        public __write_readini_MouseMoveEventHandler m_MouseMoveDelegate;
        public __write_readini_MouseUpEventHandler m_MouseUpDelegate;
        /// <summary>
        /// Holds the cookie for this sink's connection. ReleaseSinks passes it to Unadvise.
        /// </summary>
        public int m_dwCookie;

        public void Click()
        {
            // The null check means an event with no handler set does nothing, and no exception
            // goes back to the control.
            if (m_ClickDelegate != null)
            {
                m_ClickDelegate();
            }
        }

        public void DblClick()
        {
            if (m_DblClickDelegate != null)
            {
                m_DblClickDelegate();
            }
        }

        public void KeyDown(ref short KeyCode, ref short Shift)
        {
            if (m_KeyDownDelegate != null)
            {
                // The ref arguments are forwarded as is, so a handler's writes go back through
                // this call to the control.
                m_KeyDownDelegate(ref KeyCode, ref Shift);
            }
        }

        public void KeyPress(ref short KeyAscii)
        {
            if (m_KeyPressDelegate != null)
            {
                m_KeyPressDelegate(ref KeyAscii);
            }
        }

        public void KeyUp(ref short KeyCode, ref short Shift)
        {
            if (m_KeyUpDelegate != null)
            {
                m_KeyUpDelegate(ref KeyCode, ref Shift);
            }
        }

        public void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y)
        {
            if (m_MouseDownDelegate != null)
            {
                // The mouse events forward all four values by ref, so a handler can change the
                // button, shift state or coordinates seen by the caller.
                m_MouseDownDelegate(ref Button, ref Shift, ref X, ref Y);
            }
        }

        public void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y)
        {
            if (m_MouseMoveDelegate != null)
            {
                m_MouseMoveDelegate(ref Button, ref Shift, ref X, ref Y);
            }
        }

        public void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y)
        {
            if (m_MouseUpDelegate != null)
            {
                m_MouseUpDelegate(ref Button, ref Shift, ref X, ref Y);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create a sink. The cookie starts at 0 until
        /// a connection assigns one.
        /// </summary>
        internal __write_readini_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class __write_readini_EventProvider
    {
        /// <summary>
        /// Each event is implemented explicitly for __write_readini_Event. Its accessors pass the
        /// handler to the matching add_ or remove_ method, so handlers attached to
        /// write_readiniClass end up here.
        /// </summary>
        event __write_readini_ClickEventHandler __write_readini_Event.Click
        {
            add { add_Click(value); }
            remove { remove_Click(value); }
        }

        event __write_readini_DblClickEventHandler __write_readini_Event.DblClick
        {
            add { add_DblClick(value); }
            remove { remove_DblClick(value); }
        }

        event __write_readini_KeyDownEventHandler __write_readini_Event.KeyDown
        {
            add { add_KeyDown(value); }
            remove { remove_KeyDown(value); }
        }

        event __write_readini_KeyPressEventHandler __write_readini_Event.KeyPress
        {
            add { add_KeyPress(value); }
            remove { remove_KeyPress(value); }
        }

        event __write_readini_KeyUpEventHandler __write_readini_Event.KeyUp
        {
            add { add_KeyUp(value); }
            remove { remove_KeyUp(value); }
        }

        event __write_readini_MouseDownEventHandler __write_readini_Event.MouseDown
        {
            add { add_MouseDown(value); }
            remove { remove_MouseDown(value); }
        }

        event __write_readini_MouseMoveEventHandler __write_readini_Event.MouseMove
        {
            add { add_MouseMove(value); }
            remove { remove_MouseMove(value); }
        }

        event __write_readini_MouseUpEventHandler __write_readini_Event.MouseUp
        {
            add { add_MouseUp(value); }
            remove { remove_MouseUp(value); }
        }

        /// <summary>
        /// Unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void ReleaseSinks()
        {
            // The whole teardown runs under a lock on the provider, so sinks are not unadvised
            // while another locked caller on the same instance is in progress.
            lock (this)
            {
                // Once a teardown has run, m_ConnectionPoint is null, so any later call returns
                // here and does nothing.
                if (m_ConnectionPoint == null)
                {
                    return;
                }
                // Each sink is unadvised by its own cookie. For example, two connected sinks mean
                // two Unadvise calls before the point is released.
                foreach (__write_readini_SinkHelper sink in m_aEventSinkHelpers)
                {
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                }
                // ReleaseComObject lowers the runtime callable wrapper's reference count on the
                // connection point, and then the field is cleared.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                // The sink list is cleared together with the point, so both fields go null at the
                // same time.
                m_aEventSinkHelpers = null;
            }
        }
    }
}
