/*
 * Declares the managed view of a COM menu control: _Menus describes the methods it can be called
 * with, Menus ties that interface to MenusClass so that creating a Menus yields a COM-backed
 * object, and __Menus describes the Click event the control raises. Calls on MenusClass are handed
 * by the runtime straight to the native object. Click events come back through __Menus_SinkHelper,
 * which forwards each one to a __Menus_ClickEventHandler delegate.
 */
namespace GoodMenu {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using stdole;

    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("A05C29F5-051F-4854-B325-A5E61CF09385")]
    public interface _Menus {
        /// <summary>
        /// SpecialName marks a placeholder that reserves vtable slots so that FixH and the members
        /// after it line up with the native layout; it is not meant to be called.
        /// </summary>
        [SpecialName]
        void _VtblGap7_482();
        /// <summary>
        /// The interface is dual, so each member has both a vtable position and a DispId and can be
        /// reached either way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610809344)]
        void FixH([In, Out] ref int C);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610809345)]
        void Add([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Cap, [In, Out, MarshalAs(UnmanagedType.Interface)] ref StdPicture pic, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Col);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610809346)]
        void AddLine();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610809347)]
        void ShowMenu([In, Out] ref bool auto, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object X, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Y);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610809349)]
        void UnloadMenu();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610809350)]
        void SetNoOut();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610809351)]
        void SetTouM([In, Out] ref int T);
    }

    [Guid("846CC6BE-132B-4C06-A7C2-AE5869B8800F")]
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __Menus {
        /// <summary>
        /// The control raises Click through IDispatch by DispId 1.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), PreserveSig]
        void Click([In, Out] ref int index);
    }

    /// <summary>
    /// Shares the GUID of _Menus, and the CoClass attribute lets code write new Menus() and receive
    /// a MenusClass.
    /// </summary>
    [ComImport, CoClass(typeof(MenusClass)), Guid("A05C29F5-051F-4854-B325-A5E61CF09385")]
    public interface Menus : _Menus {
    }

    /// <summary>
    /// ComSourceInterfaces names __Menus as the event source interface; the double null ends the
    /// list of names.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("8BF98707-26C1-43E6-8B1A-6844E8F71E7B"), TypeLibType(TypeLibTypeFlags.FControl), ComSourceInterfaces("GoodMenu.__Menus\0\0")]
    public class MenusClass : _Menus, Menus, __Menus_Event {
        [SpecialName]
        extern void _Menus._VtblGap7_482();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610809344)]
        public virtual extern void FixH([In, Out] ref int C);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610809345)]
        public virtual extern void Add([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Cap, [In, Out, MarshalAs(UnmanagedType.Interface)] ref StdPicture pic, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Col);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610809346)]
        public virtual extern void AddLine();
        [DispId(1610809347), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ShowMenu([In, Out] ref bool auto, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object X, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object Y);
        [DispId(1610809349), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void UnloadMenu();
        [DispId(1610809350), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetNoOut();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1610809351)]
        public virtual extern void SetTouM([In, Out] ref int T);
        public virtual extern event __Menus_ClickEventHandler Click;
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __Menus_SinkHelper : __Menus {
        public __Menus_ClickEventHandler m_ClickDelegate;
        public int m_dwCookie;

        /// <summary>
        /// An event that arrives while no delegate is set is dropped, and any change the handler
        /// makes to a flows back to the COM caller.
        /// </summary>
        public void Click(ref int a) {
            if (m_ClickDelegate != null) {
                m_ClickDelegate(ref a);
            }
        }

        /// <summary>
        /// Starts with a zero cookie and no delegate, so Click does nothing until m_ClickDelegate
        /// is assigned.
        /// </summary>
        internal __Menus_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ClickDelegate = null;
        }
    }

    /// <summary>
    /// ComVisible(false) keeps this delegate out of COM type information.
    /// </summary>
    [ComVisible(false)]
    public delegate void __Menus_ClickEventHandler([In, Out] ref int index);
}
