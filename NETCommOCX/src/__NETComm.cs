/*
 * Declares the dispatch-only event interface with a single OnComm event. It also declares a sink
 * that receives the event by forwarding each call to a stored delegate.
 */
namespace NETCommOCX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("E6501BD4-DD07-47BA-9894-E4840AED68F2"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface __NETComm
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void OnComm();
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __NETComm_SinkHelper : __NETComm
    {
        public __NETComm_OnCommEventHandler m_OnCommDelegate;
        /// <summary>
        /// The cookie starts at 0, and nothing in this class reads or changes it afterwards.
        /// </summary>
        public int m_dwCookie;

        internal __NETComm_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnCommDelegate = null;
        }

        public void OnComm()
        {
            // With no delegate assigned, the event is ignored instead of throwing.
            if (this.m_OnCommDelegate != null)
            {
                this.m_OnCommDelegate();
            }
        }
    }
}
