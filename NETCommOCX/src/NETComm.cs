namespace NETCommOCX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public partial class NETCommClass
    {
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        extern void _NETComm._VtblGap7_482();

        public virtual extern event __NETComm_OnCommEventHandler OnComm;
    }

    /// <summary>
    /// Coclass interface: the default interface and the events, so new NETComm() creates NETCommClass.
    /// </summary>
    [ComImport, Guid("75DC9C13-9279-4302-B4CF-9AECABB17300"), CoClass(typeof(NETCommClass))]
    public interface NETComm : _NETComm, __NETComm_Event
    {
    }

    /// <summary>
    /// Managed events of the control; the runtime hands subscriptions to __NETComm_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(__NETComm), typeof(__NETComm_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface __NETComm_Event
    {
        event __NETComm_OnCommEventHandler OnComm;
    }

    internal sealed partial class __NETComm_EventProvider
    {
        event __NETComm_OnCommEventHandler __NETComm_Event.OnComm
        {
            add { this.add_OnComm(value); }
            remove { this.remove_OnComm(value); }
        }

        /// <summary>
        /// Called by Dispose: ends every connection still held and lets the connection point go.
        /// </summary>
        private void ReleaseSinks()
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    return;
                foreach (__NETComm_SinkHelper pSink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
                if (Marshal.IsComObject(m_ConnectionPoint))
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
