/*
 * Declares the managed view of a COM component. The IMUSB2 interface has a version property, Write
 * and Read calls and two int properties. The MUSB2Class coclass implements that interface and
 * raises OnINT, and a dispatch event interface carries OnINT callbacks with two bytes each. Calls
 * on MUSB2Class are extern and go through the COM runtime to the registered component, which is
 * matched by GUID and dispatch ID. Incoming OnINT callbacks reach _IMUSB2Events_SinkHelper, which
 * passes both bytes unchanged to the delegate stored in it.
 */
namespace CUSB2Lib
{
    /// <summary>
    /// Implements the event interface on the managed side so the COM object can call back into it.
    /// ClassInterfaceType.None keeps COM from seeing any members beyond those of _IMUSB2Events.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IMUSB2Events_SinkHelper : CUSB2Lib._IMUSB2Events
    {
        /// <summary>
        /// Target of each incoming OnINT callback. While this is null, callbacks are dropped.
        /// </summary>
        public CUSB2Lib._IMUSB2Events_OnINTEventHandler m_OnINTDelegate;
        /// <summary>
        /// Set to zero in the constructor; nothing in this class reads it afterwards.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Passes both bytes on in their original order, so OnINT(0x01, 0x20) becomes
        /// m_OnINTDelegate(0x01, 0x20). With no delegate set, the call returns without effect.
        /// </summary>
        public void OnINT(byte a, byte b)
        {
            if (this.m_OnINTDelegate != null)
            {
                this.m_OnINTDelegate(a, b);
                return;
            }
            return;
        }
        /// <summary>
        /// Internal, so only code in this assembly can create a sink. It starts with no target and
        /// a zero cookie.
        /// </summary>
        internal _IMUSB2Events_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnINTDelegate = null;
            return;
        }
    }
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)4160)]
    [global::System.Runtime.InteropServices.GuidAttribute("D7A8CA5D-756C-11D7-8329-00055D724431")]
    public interface IMUSB2
    {
        /// <summary>
        /// These dispatch IDs must stay equal to the ones MUSB2Class gives the same members, since
        /// late-bound callers pick members by number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        short Version { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        short Write([global::System.Runtime.InteropServices.InAttribute()] byte P0, [global::System.Runtime.InteropServices.InAttribute()] byte P1);
        /// <summary>
        /// Both arguments are passed by reference, so the component can write values back into the
        /// caller's variables; the short result comes back separately.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        short Read(ref short P0, ref short P1);
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        int E_INT { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        int SetIntBit { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
    /// <summary>
    /// Creating this class with new asks the COM runtime for the component registered under this
    /// GUID. Each extern member is then dispatched to that component rather than to managed code.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)2)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("CUSB2Lib._IMUSB2Events\0\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute((short)0)]
    [global::System.Runtime.InteropServices.GuidAttribute("D7A8CA5E-756C-11D7-8329-00055D724431")]
    public class MUSB2Class : CUSB2Lib.IMUSB2, CUSB2Lib.MUSB2, CUSB2Lib._IMUSB2Events_Event
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern short Write([global::System.Runtime.InteropServices.InAttribute()] byte P0, [global::System.Runtime.InteropServices.InAttribute()] byte P1);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern short Read(ref short P0, ref short P1);
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern short Version { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern int E_INT { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int SetIntBit { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Handlers attach to the _IMUSB2Events source named in ComSourceInterfaces and receive the
        /// same two bytes as OnINT.
        /// </summary>
        public virtual extern event CUSB2Lib._IMUSB2Events_OnINTEventHandler OnINT;
    }
    /// <summary>
    /// Declared with InterfaceIsIDispatch, so the component fires OnINT through IDispatch by
    /// dispatch ID 1 rather than by a vtable call.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.GuidAttribute("D7A8CA5F-756C-11D7-8329-00055D724431")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)4096)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute((short)2)]
    public interface _IMUSB2Events
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnINT(byte P0, byte P1);
    }
    /// <summary>
    /// Hidden from COM, this delegate type exists only on the managed side as the handler signature
    /// for OnINT.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IMUSB2Events_OnINTEventHandler(byte P0, byte P1);
}
