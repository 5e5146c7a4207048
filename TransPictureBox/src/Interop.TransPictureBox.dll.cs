#pragma warning disable 1591

namespace TransPictureBox
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.Versioning;
    using System.Security;
    
    /// <summary>
    /// Event source helper for TransPictureBox.__QXPictureBox_Event
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __QXPictureBox_SinkHelper : TransPictureBox.__QXPictureBox
    {
        
        /// <summary>
        /// Target for the MouseUp callback; it is null until something assigns it, and while it is
        /// null MouseUp does nothing.
        /// </summary>
        public TransPictureBox.__QXPictureBox_MouseUpEventHandler m_MouseUpDelegate;
        
        /// <summary>
        /// Target for MouseDown, with the same null-means-ignore rule as the other delegate fields.
        /// </summary>
        public TransPictureBox.__QXPictureBox_MouseDownEventHandler m_MouseDownDelegate;
        
        /// <summary>
        /// Target for MouseMove; only one delegate is stored, so assigning it replaces any earlier
        /// handler unless a combined delegate is assigned.
        /// </summary>
        public TransPictureBox.__QXPictureBox_MouseMoveEventHandler m_MouseMoveDelegate;
        
        /// <summary>
        /// Target for KeyDown; receives the key code and shift values by reference.
        /// </summary>
        public TransPictureBox.__QXPictureBox_KeyDownEventHandler m_KeyDownDelegate;
        
        /// <summary>
        /// Target for KeyUp; same argument shape as KeyDown.
        /// </summary>
        public TransPictureBox.__QXPictureBox_KeyUpEventHandler m_KeyUpDelegate;
        
        /// <summary>
        /// Target for KeyPress; receives a single short by reference.
        /// </summary>
        public TransPictureBox.__QXPictureBox_KeyPressEventHandler m_KeyPressDelegate;
        
        /// <summary>
        /// Target for DblClick, which takes no arguments.
        /// </summary>
        public TransPictureBox.__QXPictureBox_DblClickEventHandler m_DblClickDelegate;
        
        /// <summary>
        /// Target for Click, which takes no arguments.
        /// </summary>
        public TransPictureBox.__QXPictureBox_ClickEventHandler m_ClickDelegate;
        
        /// <summary>
        /// Starts at zero in the constructor, and no member of this class reads or changes it
        /// afterwards, so any other value it holds is written from outside the class.
        /// </summary>
        public int m_dwCookie;
        
        // __QXPictureBox_Event
        
        public void MouseUp(ref short b, ref short c, ref float d, ref float e)
        {
            // The null check means an event that arrives with no handler attached is dropped
            // instead of throwing a NullReferenceException back into the control's call.
            if ((this.m_MouseUpDelegate != null))
            {
                // All four values pass by reference, so if the handler sets d to 120, the
                // control's X argument reads 120 when this call returns, through the [In, Out] ref
                // parameters of the source interface.
                this.m_MouseUpDelegate(ref b, ref c, ref d, ref e);
                return;
            }
        }
        
        /// <summary>
        /// Same forwarding pattern as MouseUp, using m_MouseDownDelegate.
        /// </summary>
        public void MouseDown(ref short b, ref short c, ref float d, ref float e)
        {
            if ((this.m_MouseDownDelegate != null))
            {
                this.m_MouseDownDelegate(ref b, ref c, ref d, ref e);
                return;
            }
        }
        
        /// <summary>
        /// Same forwarding pattern as MouseUp, using m_MouseMoveDelegate; the control may call this
        /// often, so the handler's cost adds directly to the control's event handling.
        /// </summary>
        public void MouseMove(ref short b, ref short c, ref float d, ref float e)
        {
            if ((this.m_MouseMoveDelegate != null))
            {
                this.m_MouseMoveDelegate(ref b, ref c, ref d, ref e);
                return;
            }
        }
        
        /// <summary>
        /// Forwards the two shorts that the source interface declares as KeyCode and Shift, both by
        /// reference.
        /// </summary>
        public void KeyDown(ref short b, ref short c)
        {
            if ((this.m_KeyDownDelegate != null))
            {
                this.m_KeyDownDelegate(ref b, ref c);
                return;
            }
        }
        
        /// <summary>
        /// Same as KeyDown, using m_KeyUpDelegate.
        /// </summary>
        public void KeyUp(ref short b, ref short c)
        {
            if ((this.m_KeyUpDelegate != null))
            {
                this.m_KeyUpDelegate(ref b, ref c);
                return;
            }
        }
        
        /// <summary>
        /// If the handler assigns b = 0, the caller's KeyAscii variable also holds 0 after the call
        /// returns.
        /// </summary>
        public void KeyPress(ref short b)
        {
            if ((this.m_KeyPressDelegate != null))
            {
                // Only one argument, so this is the single value a KeyPress handler can change.
                this.m_KeyPressDelegate(ref b);
                return;
            }
        }
        
        /// <summary>
        /// No arguments, so nothing flows back to the control; the only effect is running the
        /// handler when one is set.
        /// </summary>
        public void DblClick()
        {
            if ((this.m_DblClickDelegate != null))
            {
                this.m_DblClickDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Same as DblClick, using m_ClickDelegate.
        /// </summary>
        public void Click()
        {
            if ((this.m_ClickDelegate != null))
            {
                this.m_ClickDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can create a sink. Every delegate starts null,
        /// which makes every callback a no-op until a handler is assigned.
        /// </summary>
        internal __QXPictureBox_SinkHelper()
        {
            this.m_dwCookie = 0;
            m_MouseUpDelegate = null;
            m_MouseDownDelegate = null;
            m_MouseMoveDelegate = null;
            m_KeyDownDelegate = null;
            m_KeyUpDelegate = null;
            m_KeyPressDelegate = null;
            m_DblClickDelegate = null;
            m_ClickDelegate = null;
        }
    }
    
    /// <summary>
    /// BORDER
    /// </summary>
    [GuidAttribute("67E9ECD5-46B9-4E03-B89E-A9F1D954466C")]
    public enum BORDER
    {
        
        /// <summary>
        /// None = 0
        /// </summary>
        None = 0,
        
        /// <summary>
        /// Solid = 1
        /// </summary>
        Solid = 1,
    }
    
    /// <summary>
    /// Through the CoClass attribute, C# code can write new QXPictureBox(); the language turns that
    /// into creating QXPictureBoxClass and casting the result to this interface. The interface adds
    /// no members beyond _QXPictureBox.
    /// </summary>
    [ComImport()]
    [CoClassAttribute(typeof(QXPictureBoxClass))]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [GuidAttribute("9F495AB0-99C1-4876-97C4-DFCD062714FE")]
    public interface QXPictureBox : TransPictureBox._QXPictureBox
    {
    }
    
    /// <summary>
    /// ComSourceInterfaces takes a null-delimited list of event interfaces, ending in a double
    /// null. Here it names only __QXPictureBox, which tells the interop runtime which outgoing
    /// calls back the extern events below.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("TransPictureBox.__QXPictureBox\0\0")]
    [TypeLibType(TypeLibTypeFlags.FControl)]
    [Guid("65D51838-E9E5-43FB-A689-77773429181F")]
    [ComImport()]
    public class QXPictureBoxClass : _QXPictureBox, TransPictureBox.QXPictureBox, TransPictureBox.__QXPictureBox_Event
    {
        /// <summary>
        /// Explicit implementation of the padding member of _QXPictureBox, so the class matches the
        /// interface's slot layout. It does not act as a real method of the control.
        /// </summary>
        [SpecialName()]
        extern void _QXPictureBox._VtblGap7_482();
        
        // Методы
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void About();
        
        /// <summary>
        /// The ids here repeat those on _QXPictureBox, one per property, rising by one from Width
        /// to Style.
        /// </summary>
        [DispId(1745027072)]
        public virtual extern int Width { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027073)]
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027074)]
        public virtual extern VBRUN.MousePointerConstants MousePointer { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027075)]
        public virtual extern stdole.StdPicture MouseIcon { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Getter only, as with hDC, so assigning a value here does not compile; the handle is
        /// typed as a 32-bit int.
        /// </summary>
        [DispId(1745027076)]
        public virtual extern int hWnd { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1745027077)]
        public virtual extern int hDC { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Takes BORDER, whose only named values are None and Solid.
        /// </summary>
        [DispId(1745027078)]
        public virtual extern BORDER BorderStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027079)]
        public virtual extern bool SyncTransparentColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Colors cross the boundary as unsigned 32-bit values; ComAliasName records the alias that
        /// the type library used for the type.
        /// </summary>
        [DispId(1745027080)]
        [ComAliasName("System.UInt32")]
        public virtual extern uint BackColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027081)]
        [ComAliasName("System.UInt32")]
        public virtual extern uint TransparentColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Takes STYLES: None, Repeat or Stretch.
        /// </summary>
        [DispId(1745027082)]
        public virtual extern STYLES Style { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// These extern events are backed by the interop runtime against the __QXPictureBox source
        /// interface. Adding a handler subscribes it to the control's matching outgoing call.
        /// </summary>
        public virtual extern event __QXPictureBox_ClickEventHandler Click;
        public virtual extern event __QXPictureBox_DblClickEventHandler DblClick;
        public virtual extern event __QXPictureBox_KeyPressEventHandler KeyPress;
        public virtual extern event __QXPictureBox_KeyUpEventHandler KeyUp;
        public virtual extern event __QXPictureBox_KeyDownEventHandler KeyDown;
        public virtual extern event __QXPictureBox_MouseMoveEventHandler MouseMove;
        public virtual extern event __QXPictureBox_MouseDownEventHandler MouseDown;
        public virtual extern event __QXPictureBox_MouseUpEventHandler MouseUp;

        // Свойства
        [SpecialName()]
        [DispId(1745027083)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern stdole.StdPicture get_PictureFile();
        
        /// <summary>
        /// The getter and setter share DispId 1745027083, which is how IDispatch pairs them into
        /// one PictureFile property. The setter takes the picture by ref, so the control may
        /// replace the caller's reference.
        /// </summary>
        [SpecialName()]
        [DispId(1745027083)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_PictureFile([In(), Out(), MarshalAs(UnmanagedType.Interface)] ref stdole.StdPicture RHS);
    }
    
    /// <summary>
    /// STYLES
    /// </summary>
    [GuidAttribute("FBEE81C9-F980-4957-BF56-FF5943151599")]
    public enum STYLES
    {
        
        /// <summary>
        /// None = 0
        /// </summary>
        None = 0,
        
        /// <summary>
        /// Repeat = 1
        /// </summary>
        Repeat = 1,
        
        /// <summary>
        /// Stretch = 2
        /// </summary>
        Stretch = 2,
    }
    
    /// <summary>
    /// Dual interface, so calls can go through either the vtable or IDispatch. The first member
    /// reserves slots ahead of About, keeping About and every later member at the slot the control
    /// expects. Removing or reordering members shifts every slot after the change.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("9F495AB0-99C1-4876-97C4-DFCD062714FE")]
    [ComImport()]
    public interface _QXPictureBox
    {
        
        /// <summary>
        /// Reserved vtable slots
        /// </summary>
        /// <returns>Void.</returns>
        [SpecialName()]
        void _VtblGap7_482();
        
        /// <summary>
        /// About()
        /// </summary>
        /// <returns>Void.</returns>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void About();
        
        /// <summary>
        /// Dispatch ids must stay as declared, because IDispatch calls find each property by id
        /// rather than by name.
        /// </summary>
        [DispId(1745027072)]
        int Width { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027073)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027074)]
        VBRUN.MousePointerConstants MousePointer { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027075)]
        stdole.StdPicture MouseIcon { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// hWnd and hDC are read-only and typed as 32-bit int.
        /// </summary>
        [DispId(1745027076)]
        int hWnd { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1745027077)]
        int hDC { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(1745027078)]
        BORDER BorderStyle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027079)]
        bool SyncTransparentColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// BackColor and TransparentColor use the same unsigned 32-bit color form.
        /// </summary>
        [DispId(1745027080)]
        [ComAliasName("System.UInt32")]
        uint BackColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027081)]
        [ComAliasName("System.UInt32")]
        uint TransparentColor { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(1745027082)]
        STYLES Style { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// SpecialName marks get_PictureFile and set_PictureFile as accessor methods, but C#
        /// callers still call them as methods.
        /// </summary>
        [SpecialName()]
        [DispId(1745027083)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        stdole.StdPicture get_PictureFile();
        
        /// <summary>
        /// In and Out on the ref parameter marshal the picture reference both ways across the call.
        /// </summary>
        [SpecialName()]
        [DispId(1745027083)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_PictureFile([In(), Out(), MarshalAs(UnmanagedType.Interface)] ref stdole.StdPicture RHS);
    }
    
    /// <summary>
    /// Dispatch-only outgoing interface. The control raises events by calling Invoke with DispId 1
    /// through 8, and the runtime maps each id to a method using the DispId attributes declared
    /// here.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("C64C1993-435B-4249-A014-717952DAD6E4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    public interface __QXPictureBox
    {
        
        /// <summary>
        /// PreserveSig keeps the signature exactly as written, with no HRESULT rewriting.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Click();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DblClick();
        
        /// <summary>
        /// KeyAscii is in/out, so a handler's change travels back to the control.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyPress([In(), Out()] ref short KeyAscii);
        
        /// <summary>
        /// KeyCode and Shift are both in/out shorts; KeyDown below uses the same shape.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyUp([In(), Out()] ref short KeyCode, [In(), Out()] ref short Shift);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyDown([In(), Out()] ref short KeyCode, [In(), Out()] ref short Shift);
        
        /// <summary>
        /// Button and Shift are shorts and X and Y are floats; all four pass both ways, and
        /// MouseDown and MouseUp share this shape.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseMove([In(), Out()] ref short Button, [In(), Out()] ref short Shift, [In(), Out()] ref float X, [In(), Out()] ref float Y);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseDown([In(), Out()] ref short Button, [In(), Out()] ref short Shift, [In(), Out()] ref float X, [In(), Out()] ref float Y);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseUp([In(), Out()] ref short Button, [In(), Out()] ref short Shift, [In(), Out()] ref float X, [In(), Out()] ref float Y);
    }
    
    /// <summary>
    /// __QXPictureBox_ClickEventHandler
    /// </summary>
    /// <returns>Void.</returns>
    [ComVisible(false)]
    public delegate void __QXPictureBox_ClickEventHandler();
    
    /// <summary>
    /// __QXPictureBox_DblClickEventHandler
    /// </summary>
    /// <returns>Void.</returns>
    [ComVisible(false)]
    public delegate void __QXPictureBox_DblClickEventHandler();
    
    /// <summary>
    /// __QXPictureBox_KeyDownEventHandler
    /// </summary>
    /// <returns>Void.</returns>
    [ComVisible(false)]
    public delegate void __QXPictureBox_KeyDownEventHandler([In(), Out()] ref short KeyCode, [In(), Out()] ref short Shift);
    
    /// <summary>
    /// __QXPictureBox_KeyPressEventHandler
    /// </summary>
    /// <returns>Void.</returns>
    [ComVisible(false)]
    public delegate void __QXPictureBox_KeyPressEventHandler([In(), Out()] ref short KeyAscii);
    
    /// <summary>
    /// __QXPictureBox_KeyUpEventHandler
    /// </summary>
    /// <returns>Void.</returns>
    [ComVisible(false)]
    public delegate void __QXPictureBox_KeyUpEventHandler([In(), Out()] ref short KeyCode, [In(), Out()] ref short Shift);
    
    /// <summary>
    /// __QXPictureBox_MouseDownEventHandler
    /// </summary>
    /// <returns>Void.</returns>
    [ComVisible(false)]
    public delegate void __QXPictureBox_MouseDownEventHandler([In(), Out()] ref short Button, [In(), Out()] ref short Shift, [In(), Out()] ref float X, [In(), Out()] ref float Y);
    
    /// <summary>
    /// __QXPictureBox_MouseMoveEventHandler
    /// </summary>
    /// <returns>Void.</returns>
    [ComVisible(false)]
    public delegate void __QXPictureBox_MouseMoveEventHandler([In(), Out()] ref short Button, [In(), Out()] ref short Shift, [In(), Out()] ref float X, [In(), Out()] ref float Y);
    
    /// <summary>
    /// __QXPictureBox_MouseUpEventHandler
    /// </summary>
    /// <returns>Void.</returns>
    [ComVisible(false)]
    public delegate void __QXPictureBox_MouseUpEventHandler([In(), Out()] ref short Button, [In(), Out()] ref short Shift, [In(), Out()] ref float X, [In(), Out()] ref float Y);
}
#pragma warning restore 1591
