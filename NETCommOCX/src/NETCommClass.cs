/*
 * Declares a COM-imported control class together with an event delegate and a set of event and
 * error codes. The class's extern members have no managed bodies; calls go to the COM object. Each
 * property is a get_/set_ pair sharing one dispatch id, with strings marshaled as BSTRs.
 */
namespace NETCommOCX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This is a parameterless void delegate matching __NETComm.OnComm. ComVisible(false) keeps it
    /// out of what COM clients see.
    /// </summary>
    [ComVisible(false)]
    public delegate void __NETComm_OnCommEventHandler();

    [ComImport, TypeLibType(TypeLibTypeFlags.FControl), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("NETCommOCX.__NETComm\0\0"), Guid("53867031-6B4D-4F7D-B089-5DFEC731F5FA")]
    public partial class NETCommClass : _NETComm, NETComm, __NETComm_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x683fac0b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParityReplace();

        /// <summary>
        /// The value is passed by reference with In and Out, so the COM side can rewrite it and the
        /// caller sees the change.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x683fac0b)]
        public virtual extern void set_ParityReplace([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x683fac08)]
        public virtual extern void set_Settings([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);

        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x683fac08)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Settings();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(-552), TypeLibFunc((short) 0x40)]
        public virtual extern void About();
    }

    /// <summary>
    /// Event codes run from 1 to 7 and error codes start at 0x3e9 (1001), so a value alone tells
    /// which group it is in.
    /// </summary>
    [Guid("877C7523-1F2F-403A-A39A-0604BBA1AB63")]
    public enum NETCommConstants
    {
        NETComm_EV_CD = 5,
        NETComm_EV_CTS = 3,
        NETComm_EV_DSR = 4,
        NETComm_EV_EOF = 7,
        NETComm_EV_RECEIVE = 2,
        NETComm_EV_RING = 6,
        NETComm_EV_SEND = 1,
        NETComm_ER_BREAK = 0x3e9,
        NETComm_ER_CDTO = 0x3ef,
        NETComm_ER_CTSTO = 0x3ea,
        NETComm_ER_DSRTO = 0x3eb,
        NETComm_ER_FRAME = 0x3ec,
        NETComm_ER_OVERRUN = 0x3ee,
        NETComm_ER_RXOVER = 0x3f0,
        NETComm_ER_RXPARITY = 0x3f1,
        NETComm_ER_TXFULL = 0x3f2
    }
}
