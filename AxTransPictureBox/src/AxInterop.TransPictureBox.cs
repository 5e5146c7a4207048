/*
 * Exposes a COM picture-box control as a Windows Forms control by deriving from AxHost: AxHost
 * creates the control from the class ID passed to the constructor, AttachInterfaces stores its
 * interface in ocx, and every property and method then forwards to ocx, throwing
 * InvalidActiveXStateException while ocx is null. Colours cross the boundary through
 * ColorTranslator, and pictures through AxHost's IPicture helpers. Events flow the other way:
 * CreateSink connects an event multicaster to the control's connection point, and the internal
 * RaiseOn methods hand each notification, with its small argument object, to the subscribers of
 * the matching public event. DetachSink later breaks that connection through the cookie saved by
 * CreateSink. Warning 1591, which reports public members lacking XML documentation comments, is
 * turned off for the file.
 */
#pragma warning disable 1591

namespace AxTransPictureBox
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;


    /// <summary>
    /// Wrapper class for the ActiveX control TransPictureBox.QXPictureBox.
    /// </summary>
    [DesignTimeVisible(true)]
    [AxHost.ClsidAttribute("{65d51838-e9e5-43fb-a689-77773429181f}")]
    [DefaultEvent("ClickEvent")]
    public class AxQXPictureBox : AxHost
    {

        /// <summary>
        /// The control's own interface. It is null until AttachInterfaces succeeds, and each member
        /// below checks it before forwarding anything.
        /// </summary>
        private TransPictureBox._QXPictureBox ocx;
        /// <summary>
        /// Event sink built in CreateSink with a reference back to this wrapper, so that it can
        /// reach the RaiseOn methods.
        /// </summary>
        private AxQXPictureBoxEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection handle returned by CreateSink and used only by DetachSink to disconnect. It
        /// stays null if CreateSink failed before assigning it.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// The string is the same class ID as in ClsidAttribute, and AxHost uses it to create the
        /// COM object. Registering About as the about-box delegate routes the host's about command
        /// to the control.
        /// </summary>
        public AxQXPictureBox() : base("65d51838-e9e5-43fb-a689-77773429181f")
        {
            this.SetAboutBoxDelegate(new AxHost.AboutBoxDelegate(About));
        }

        /// <summary>
        /// Passed straight through in both directions, because the control's own STYLES enumeration
        /// needs no conversion. Hidden serialization keeps the designer from writing this property
        /// into form setup code, and the same holds for the properties below.
        /// </summary>
        [DispId(1745027082)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual TransPictureBox.STYLES Style
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Style", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Style;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Style", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Style = value;
            }
        }

        [DispId(1745027081)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color TransparentColor
        {
            // The (int) cast keeps all 32 bits, so an OLE value with the high bit set arrives as a
            // negative int, which FromOle treats as a system colour index.
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TransparentColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The control stores colours as OLE colour values; ColorTranslator converts them both ways
                // so callers only see System.Drawing.Color.
                return ColorTranslator.FromOle((int)this.ocx.TransparentColor);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("TransparentColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // For example, Color.FromArgb(255, 0, 0) gives the OLE value 0x000000FF, with red
                // in the low byte. That int is then reinterpreted bit for bit as the uint the
                // control expects.
                this.ocx.TransparentColor = (uint)ColorTranslator.ToOle(value);
            }
        }

        /// <summary>
        /// Named CtlBackColor so that it does not collide with the Control.BackColor that AxHost
        /// inherits. It reads and writes the control's own BackColor with the same OLE colour
        /// conversion as TransparentColor.
        /// </summary>
        [DispId(1745027080)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color CtlBackColor
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlBackColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ColorTranslator.FromOle((int)this.ocx.BackColor);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlBackColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BackColor = (uint)ColorTranslator.ToOle(value);
            }
        }

        /// <summary>
        /// A plain bool that is forwarded unchanged in both directions.
        /// </summary>
        [DispId(1745027079)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool SyncTransparentColor
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SyncTransparentColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SyncTransparentColor;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("SyncTransparentColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SyncTransparentColor = value;
            }
        }

        /// <summary>
        /// Uses the control's BORDER enumeration, which is a different type from the Windows Forms
        /// BorderStyle even though the property name matches.
        /// </summary>
        [DispId(1745027078)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual TransPictureBox.BORDER BorderStyle
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BorderStyle;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BorderStyle = value;
            }
        }

        /// <summary>
        /// Read-only, because only a getter is forwarded. It lacks the Browsable(false) that hWnd
        /// has, so it can still appear in the property grid.
        /// </summary>
        [DispId(1745027077)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int hDC
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("hDC", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.hDC;
            }
        }

        /// <summary>
        /// Read-only and hidden from the property grid. It returns the handle value the control
        /// itself reports, as an int.
        /// </summary>
        [DispId(1745027076)]
        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.Int32")]
        public virtual int hWnd
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("hWnd", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.hWnd;
            }
        }

        /// <summary>
        /// The getter turns the control's picture into an Image with GetPictureFromIPicture. The
        /// setter goes the other way with GetIPictureFromPicture and casts the result to
        /// StdPicture, the type the control's property declares.
        /// </summary>
        [DispId(1745027075)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [ComAliasName("stdole.StdPicture")]
        public virtual System.Drawing.Image MouseIcon
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MouseIcon", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetPictureFromIPicture(this.ocx.MouseIcon);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MouseIcon", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MouseIcon = ((stdole.StdPicture)(AxHost.GetIPictureFromPicture(value)));
            }
        }

        /// <summary>
        /// Takes the VB runtime's MousePointerConstants enumeration, not a Windows Forms Cursor.
        /// </summary>
        [DispId(1745027074)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual VBRUN.MousePointerConstants MousePointer
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MousePointer", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MousePointer;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("MousePointer", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MousePointer = value;
            }
        }

        /// <summary>
        /// Named apart from Control.Enabled. It sets only the control's own Enabled flag, and this
        /// code does not touch the inherited Enabled property.
        /// </summary>
        [DispId(1745027073)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool CtlEnabled
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlEnabled", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Enabled;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlEnabled", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Enabled = value;
            }
        }

        /// <summary>
        /// Forwards the control's own Width, which is separate from the inherited Control.Width.
        /// Setting one here does not update the other in this code.
        /// </summary>
        [DispId(1745027072)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int CtlWidth
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Width;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Width = value;
            }
        }

        /// <summary>
        /// Synchronized makes the add and remove accessors lock on this instance, so subscriptions
        /// from different threads do not overwrite each other. The Event suffix keeps these names
        /// clear of Control's MouseUp, MouseDown, MouseMove, KeyDown, KeyUp and KeyPress.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event __QXPictureBox_MouseUpEventHandler MouseUpEvent;

        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event __QXPictureBox_MouseDownEventHandler MouseDownEvent;

        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event __QXPictureBox_MouseMoveEventHandler MouseMoveEvent;

        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event __QXPictureBox_KeyDownEventHandler KeyDownEvent;

        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event __QXPictureBox_KeyUpEventHandler KeyUpEvent;

        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event __QXPictureBox_KeyPressEventHandler KeyPressEvent;

        /// <summary>
        /// Carries no data. DblClick does not clash with Control.DoubleClick, so it keeps its name
        /// without the suffix.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event System.EventHandler DblClick;

        /// <summary>
        /// Marked as the default event by DefaultEvent, so double-clicking the control in the
        /// designer wires this one. The suffix avoids Control.Click.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event System.EventHandler ClickEvent;

        /// <summary>
        /// Exposed as a method rather than a property. It converts the control's picture to an
        /// Image through GetPictureFromIPicture on each call.
        /// </summary>
        public virtual System.Drawing.Image get_PictureFile()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_PictureFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return AxHost.GetPictureFromIPicture(this.ocx.get_PictureFile());
        }

        /// <summary>
        /// Also reached through the about-box delegate registered in the constructor. It throws if
        /// it is called before the control is attached.
        /// </summary>
        public virtual void About()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("About", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.About();
        }

        /// <summary>
        /// AxHost calls this to hook up events. It builds the multicaster and connects it to the
        /// control's connection point for the __QXPictureBox event interface. Any exception is
        /// discarded, in which case cookie stays unset and none of the public events fire.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxQXPictureBoxEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(TransPictureBox.__QXPictureBox));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Disconnects the cookie from CreateSink. If CreateSink failed, cookie is null, and the
        /// exception from calling Disconnect on it is discarded like any other.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Caches the control's interface. If GetOcx returns null or an object that cannot be cast,
        /// the exception is discarded and ocx stays null, so every property and method then throws
        /// InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                this.ocx = ((TransPictureBox._QXPictureBox)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Nothing in this class calls the RaiseOn methods, and they are internal so that other
        /// code in the assembly holding this wrapper can fire the public events. Each one passes
        /// the sender and the argument object on unchanged and does nothing when no handler is
        /// attached.
        /// </summary>
        internal void RaiseOnMouseUpEvent(object sender, __QXPictureBox_MouseUpEvent e)
        {
            if ((this.MouseUpEvent != null))
            {
                this.MouseUpEvent(sender, e);
            }
        }

        internal void RaiseOnMouseDownEvent(object sender, __QXPictureBox_MouseDownEvent e)
        {
            if ((this.MouseDownEvent != null))
            {
                this.MouseDownEvent(sender, e);
            }
        }

        internal void RaiseOnMouseMoveEvent(object sender, __QXPictureBox_MouseMoveEvent e)
        {
            if ((this.MouseMoveEvent != null))
            {
                this.MouseMoveEvent(sender, e);
            }
        }

        /// <summary>
        /// The key events follow the same null check and pass-through, using their own argument
        /// classes.
        /// </summary>
        internal void RaiseOnKeyDownEvent(object sender, __QXPictureBox_KeyDownEvent e)
        {
            if ((this.KeyDownEvent != null))
            {
                this.KeyDownEvent(sender, e);
            }
        }

        internal void RaiseOnKeyUpEvent(object sender, __QXPictureBox_KeyUpEvent e)
        {
            if ((this.KeyUpEvent != null))
            {
                this.KeyUpEvent(sender, e);
            }
        }

        internal void RaiseOnKeyPressEvent(object sender, __QXPictureBox_KeyPressEvent e)
        {
            if ((this.KeyPressEvent != null))
            {
                this.KeyPressEvent(sender, e);
            }
        }

        /// <summary>
        /// The parameterless events pass the EventArgs they receive through as given.
        /// </summary>
        internal void RaiseOnDblClick(object sender, System.EventArgs e)
        {
            if ((this.DblClick != null))
            {
                this.DblClick(sender, e);
            }
        }

        internal void RaiseOnClickEvent(object sender, System.EventArgs e)
        {
            if ((this.ClickEvent != null))
            {
                this.ClickEvent(sender, e);
            }
        }
    }

    /// <summary>
    /// Handler for ActiveX control TransPictureBox.QXPictureBox's MouseUpEvent event.
    /// </summary>
    public delegate void __QXPictureBox_MouseUpEventHandler(object sender, __QXPictureBox_MouseUpEvent e);

    /// <summary>
    /// Handler for ActiveX control TransPictureBox.QXPictureBox's MouseDownEvent event.
    /// </summary>
    public delegate void __QXPictureBox_MouseDownEventHandler(object sender, __QXPictureBox_MouseDownEvent e);

    /// <summary>
    /// Handler for ActiveX control TransPictureBox.QXPictureBox's MouseMoveEvent event.
    /// </summary>
    public delegate void __QXPictureBox_MouseMoveEventHandler(object sender, __QXPictureBox_MouseMoveEvent e);

    /// <summary>
    /// Handler for ActiveX control TransPictureBox.QXPictureBox's KeyDownEvent event.
    /// </summary>
    public delegate void __QXPictureBox_KeyDownEventHandler(object sender, __QXPictureBox_KeyDownEvent e);

    /// <summary>
    /// Handler for ActiveX control TransPictureBox.QXPictureBox's KeyUpEvent event.
    /// </summary>
    public delegate void __QXPictureBox_KeyUpEventHandler(object sender, __QXPictureBox_KeyUpEvent e);

    /// <summary>
    /// Handler for ActiveX control TransPictureBox.QXPictureBox's KeyPressEvent event.
    /// </summary>
    public delegate void __QXPictureBox_KeyPressEventHandler(object sender, __QXPictureBox_KeyPressEvent e);

    /// <summary>
    /// Argument class for ActiveX control TransPictureBox.QXPictureBox's MouseUpEvent event.
    /// </summary>
    public class __QXPictureBox_MouseUpEvent
    {

        /// <summary>
        /// All four fields are public and writable, and one instance reaches every handler of an
        /// invocation, so a change made by one handler is seen by the handlers after it.
        /// </summary>
        public short button;

        public short shift;

        /// <summary>
        /// The coordinates stay floats exactly as received, with no conversion to pixels or to a
        /// Point.
        /// </summary>
        public float x;

        public float y;

        /// <summary>
        /// Stores each parameter in its same-named field without any checks.
        /// </summary>
        public __QXPictureBox_MouseUpEvent(short button, short shift, float x, float y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Argument class for ActiveX control TransPictureBox.QXPictureBox's MouseDownEvent event.
    /// </summary>
    public class __QXPictureBox_MouseDownEvent
    {

        /// <summary>
        /// Same shape and behaviour as the MouseUp arguments.
        /// </summary>
        public short button;

        public short shift;

        public float x;

        public float y;

        public __QXPictureBox_MouseDownEvent(short button, short shift, float x, float y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Argument class for ActiveX control TransPictureBox.QXPictureBox's MouseMoveEvent event.
    /// </summary>
    public class __QXPictureBox_MouseMoveEvent
    {

        /// <summary>
        /// Same shape and behaviour as the MouseUp arguments.
        /// </summary>
        public short button;

        public short shift;

        public float x;

        public float y;

        public __QXPictureBox_MouseMoveEvent(short button, short shift, float x, float y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Argument class for ActiveX control TransPictureBox.QXPictureBox's KeyDownEvent event.
    /// </summary>
    public class __QXPictureBox_KeyDownEvent
    {

        /// <summary>
        /// A raw short rather than a Windows Forms Keys value.
        /// </summary>
        public short keyCode;

        public short shift;

        /// <summary>
        /// Copies both values as given, with no mapping or validation.
        /// </summary>
        public __QXPictureBox_KeyDownEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    /// <summary>
    /// Argument class for ActiveX control TransPictureBox.QXPictureBox's KeyUpEvent event.
    /// </summary>
    public class __QXPictureBox_KeyUpEvent
    {

        /// <summary>
        /// Same layout as the KeyDown arguments.
        /// </summary>
        public short keyCode;

        public short shift;

        public __QXPictureBox_KeyUpEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    /// <summary>
    /// Argument class for ActiveX control TransPictureBox.QXPictureBox's KeyPressEvent event.
    /// </summary>
    public class __QXPictureBox_KeyPressEvent
    {

        /// <summary>
        /// Public and writable, and the same object is passed to every handler, so a value changed
        /// by one handler is what the handlers after it read.
        /// </summary>
        public short keyAscii;

        /// <summary>
        /// Stores the value as given, with no range check on the short.
        /// </summary>
        public __QXPictureBox_KeyPressEvent(short keyAscii)
        {
            this.keyAscii = keyAscii;
        }
    }
}
