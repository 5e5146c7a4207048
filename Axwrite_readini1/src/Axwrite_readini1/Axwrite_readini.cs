/*
 * Hosts a COM ActiveX control, picked by the CLSID given in both the attribute and the
 * constructor, as a Windows Forms AxHost so managed code can set its properties, call its INI read
 * and write methods and receive its events. Every property and method except Font forwards through
 * the ocx interface pointer, which AttachInterfaces takes from the hosted object. Until then ocx
 * is null and those members throw InvalidActiveXStateException. CreateSink ties an event
 * multicaster to the control's connection point and keeps the cookie so DetachSink can disconnect
 * it. Events reach subscribers through the internal Raise methods, with arguments carried in the
 * small classes at the end.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Axwrite_readini1 {
    /// <summary>
    /// DefaultEvent names ClickEvent so the designer's default handler goes to the control's own
    /// click event, not the inherited Control.Click.
    /// </summary>
    [DefaultEvent("ClickEvent")]
    [AxHost.ClsidAttribute("{0cbbc754-3f39-4a67-9095-4c9a357b4e74}")]
    [DesignTimeVisible(true)]
    public class Axwrite_readini : AxHost {
        /// <summary>
        /// Interface pointer to the hosted control; null until AttachInterfaces succeeds, which is
        /// why each wrapper member tests it first.
        /// </summary>
        private write_readini1._write_readini ocx;
        /// <summary>
        /// Kept in a field so the sink object stays referenced for as long as the connection is
        /// live.
        /// </summary>
        private Axwrite_readiniEventMulticaster eventMulticaster;
        /// <summary>
        /// Holds the connection made in CreateSink; DetachSink needs it to disconnect.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// AxHost creates the COM object from this CLSID string, which must match the
        /// ClsidAttribute above.
        /// </summary>
        public Axwrite_readini():base("0cbbc754-3f39-4a67-9095-4c9a357b4e74") {
        }

        /// <summary>
        /// Hidden serialization keeps the designer from writing this value into generated code,
        /// where reading it before the control exists would throw.
        /// </summary>
        [DispId(1073938438)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        virtual public string keydisp {
            get {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("keydisp", ActiveXInvokeKind.PropertyGet);
                return ocx.keydisp;
            }
            set {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("keydisp", ActiveXInvokeKind.PropertySet);
                ocx.keydisp = value;
            }
        }

        /// <summary>
        /// Passes the control's colour as a raw int; the Ctl name keeps it apart from the
        /// Color-typed BackColor this class inherits from Control.
        /// </summary>
        [DispId(1745027076)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        virtual public int CtlBackColor {
            get {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("CtlBackColor", ActiveXInvokeKind.PropertyGet);
                return ocx.BackColor;
            }
            set {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("CtlBackColor", ActiveXInvokeKind.PropertySet);
                ocx.BackColor = value;
            }
        }

        /// <summary>
        /// Same pattern as CtlBackColor: an int passed through unchanged, kept apart from the
        /// inherited ForeColor.
        /// </summary>
        [DispId(1745027075)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        virtual public int CtlForeColor {
            get {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("CtlForeColor", ActiveXInvokeKind.PropertyGet);
                return ocx.ForeColor;
            }
            set {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("CtlForeColor", ActiveXInvokeKind.PropertySet);
                ocx.ForeColor = value;
            }
        }

        /// <summary>
        /// Reads and writes the control's own Enabled flag, separate from the host's
        /// Control.Enabled.
        /// </summary>
        [DispId(1745027074)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        virtual public bool CtlEnabled {
            get {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("CtlEnabled", ActiveXInvokeKind.PropertyGet);
                return ocx.Enabled;
            }
            set {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("CtlEnabled", ActiveXInvokeKind.PropertySet);
                ocx.Enabled = value;
            }
        }

        [DispId(-512)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("stdole.StdFont")]
        [Browsable(true)]
        override public Font Font {
            get {
                // Reads from the control only when it exists and AxHost reports its properties
                // valid. Otherwise it returns the host's stored font, so unlike the other
                // properties this getter does not throw for a missing control.
                if (ocx != null && PropsValid()) {
                    return AxHost.GetFontFromIFont(ocx.Font);
                }
                return base.Font;
            }
            set {
                // The base value is stored first so the font is kept while ocx is null; the COM
                // font is only pushed once the control exists.
                base.Font = value;
                if (ocx != null) {
                    // The managed Font is turned into an IFont and cast to the StdFont type the
                    // control's interface expects.
                    ocx.Font = (stdole.StdFont)AxHost.GetIFontFromFont(value);
                }
            }
        }

        /// <summary>
        /// A short passed to the control unchanged; no range is checked here.
        /// </summary>
        [DispId(1745027073)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        virtual public short BackStyle {
            get {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("BackStyle", ActiveXInvokeKind.PropertyGet);
                return ocx.BackStyle;
            }
            set {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("BackStyle", ActiveXInvokeKind.PropertySet);
                ocx.BackStyle = value;
            }
        }

        /// <summary>
        /// Like BackStyle, the value goes straight through, and any limits are left to the control.
        /// </summary>
        [DispId(1745027072)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        virtual public short BorderStyle {
            get {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", ActiveXInvokeKind.PropertyGet);
                return ocx.BorderStyle;
            }
            set {
                if (ocx == null)
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", ActiveXInvokeKind.PropertySet);
                ocx.BorderStyle = value;
            }
        }

        /// <summary>
        /// These fire only through the Raise methods below. With no subscribers, nothing is called.
        /// </summary>
        public event __write_readini_MouseUpEventHandler MouseUpEvent;
        public event __write_readini_MouseMoveEventHandler MouseMoveEvent;
        public event __write_readini_MouseDownEventHandler MouseDownEvent;
        public event __write_readini_KeyUpEventHandler KeyUpEvent;
        public event __write_readini_KeyPressEventHandler KeyPressEvent;
        public event __write_readini_KeyDownEventHandler KeyDownEvent;
        public event EventHandler DblClick;
        public event EventHandler ClickEvent;

        /// <summary>
        /// The arguments go by ref, as the interface signature requires, so any change the control
        /// makes to them is seen by the caller afterwards.
        /// </summary>
        public virtual string ReadINI(ref string appName, ref string keyName, ref string fileName) {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("ReadINI", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.ReadINI(ref appName, ref keyName, ref fileName);
        }

        /// <summary>
        /// Returns the control's int result as is; this wrapper does not interpret it.
        /// </summary>
        public virtual int PutINI(ref string appName, ref string keyName, ref string strinp, ref string fileName) {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("PutINI", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.PutINI(ref appName, ref keyName, ref strinp, ref fileName);
        }

        /// <summary>
        /// Calls the control's own Refresh, not the host's Control.Refresh.
        /// </summary>
        public virtual void CtlRefresh() {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("CtlRefresh", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.Refresh();
        }

        /// <summary>
        /// Needs ocx from AttachInterfaces. If ocx is null or the connection fails, the exception
        /// is swallowed, cookie is left unset and no control events arrive.
        /// </summary>
        protected override void CreateSink() {
            try {
                eventMulticaster = new Axwrite_readiniEventMulticaster(this);
                cookie = new ConnectionPointCookie(ocx, eventMulticaster, (typeof(write_readini1.__write_readini)));
            } catch (Exception) {
            }
        }

        /// <summary>
        /// If CreateSink never set cookie, Disconnect fails inside the try and the exception is
        /// swallowed, so detaching does not throw.
        /// </summary>
        protected override void DetachSink() {
            try {
                cookie.Disconnect();
            } catch (Exception) {
            }
        }

        /// <summary>
        /// The cast fails if the hosted object lacks the _write_readini interface; the swallowed
        /// exception then leaves ocx unchanged, which is null on first attach.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                ocx = (write_readini1._write_readini)GetOcx();
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Forwards sender and arguments to MouseUpEvent subscribers; the null check skips the call
        /// when there are none. The other Raise methods follow the same pattern.
        /// </summary>
        internal void RaiseOnMouseUpEvent(object sender, __write_readini_MouseUpEvent e) {
            if (MouseUpEvent != null) {
                MouseUpEvent(sender, e);
            }
        }

        internal void RaiseOnMouseMoveEvent(object sender, __write_readini_MouseMoveEvent e) {
            if (MouseMoveEvent != null) {
                MouseMoveEvent(sender, e);
            }
        }

        internal void RaiseOnMouseDownEvent(object sender, __write_readini_MouseDownEvent e) {
            if (MouseDownEvent != null) {
                MouseDownEvent(sender, e);
            }
        }

        internal void RaiseOnKeyUpEvent(object sender, __write_readini_KeyUpEvent e) {
            if (KeyUpEvent != null) {
                KeyUpEvent(sender, e);
            }
        }

        internal void RaiseOnKeyPressEvent(object sender, __write_readini_KeyPressEvent e) {
            if (KeyPressEvent != null) {
                KeyPressEvent(sender, e);
            }
        }

        internal void RaiseOnKeyDownEvent(object sender, __write_readini_KeyDownEvent e) {
            if (KeyDownEvent != null) {
                KeyDownEvent(sender, e);
            }
        }

        /// <summary>
        /// Double clicks carry no data, so plain EventArgs are passed on.
        /// </summary>
        internal void RaiseOnDblClick(object sender, EventArgs e) {
            if (DblClick != null) {
                DblClick(sender, e);
            }
        }

        /// <summary>
        /// Raises ClickEvent, the default event named by the class attribute.
        /// </summary>
        internal void RaiseOnClickEvent(object sender, EventArgs e) {
            if (ClickEvent != null) {
                ClickEvent(sender, e);
            }
        }
    }

    /// <summary>
    /// Each delegate pairs a sender with one of the argument classes below.
    /// </summary>
    public delegate void __write_readini_MouseUpEventHandler(object sender, __write_readini_MouseUpEvent e);

    public delegate void __write_readini_MouseMoveEventHandler(object sender, __write_readini_MouseMoveEvent e);

    public delegate void __write_readini_MouseDownEventHandler(object sender, __write_readini_MouseDownEvent e);

    public delegate void __write_readini_KeyUpEventHandler(object sender, __write_readini_KeyUpEvent e);

    public delegate void __write_readini_KeyPressEventHandler(object sender, __write_readini_KeyPressEvent e);

    public delegate void __write_readini_KeyDownEventHandler(object sender, __write_readini_KeyDownEvent e);

    /// <summary>
    /// The public fields hold the values exactly as given to the constructor. Button, shift and the
    /// float coordinates are not converted.
    /// </summary>
    public class __write_readini_MouseUpEvent {
        public short button;
        public short shift;
        public float x;
        public float y;
        public __write_readini_MouseUpEvent(short button, short shift, float x, float y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class __write_readini_MouseMoveEvent {
        public short button;
        public short shift;
        public float x;
        public float y;
        public __write_readini_MouseMoveEvent(short button, short shift, float x, float y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class __write_readini_MouseDownEvent {
        public short button;
        public short shift;
        public float x;
        public float y;
        public __write_readini_MouseDownEvent(short button, short shift, float x, float y) {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Key code and shift state are stored as passed, with no mapping to Keys values.
    /// </summary>
    public class __write_readini_KeyUpEvent {
        public short keyCode;
        public short shift;
        public __write_readini_KeyUpEvent(short keyCode, short shift) {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    /// <summary>
    /// Holds only the single keyAscii value passed in.
    /// </summary>
    public class __write_readini_KeyPressEvent {
        public short keyAscii;
        public __write_readini_KeyPressEvent(short keyAscii) {
            this.keyAscii = keyAscii;
        }
    }

    public class __write_readini_KeyDownEvent {
        public short keyCode;
        public short shift;
        public __write_readini_KeyDownEvent(short keyCode, short shift) {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }
}
