namespace CUSB2Lib
{
    /// <summary>
    /// Coclass interface: new MUSB2() creates MUSB2Class; same IID as the default interface IMUSB2.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.CoClassAttribute(typeof(CUSB2Lib.MUSB2Class))]
    [global::System.Runtime.InteropServices.GuidAttribute("D7A8CA5D-756C-11D7-8329-00055D724431")]
    public interface MUSB2 : CUSB2Lib.IMUSB2, CUSB2Lib._IMUSB2Events_Event
    {
    }
    /// <summary>
    /// The .NET events of _IMUSB2Events; the provider connects them to the board's connection point.
    /// </summary>
    [global::System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(CUSB2Lib._IMUSB2Events), typeof(CUSB2Lib._IMUSB2Events_EventProvider))]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _IMUSB2Events_Event
    {
        event CUSB2Lib._IMUSB2Events_OnINTEventHandler OnINT;
    }
    internal sealed partial class _IMUSB2Events_EventProvider
    {
        event CUSB2Lib._IMUSB2Events_OnINTEventHandler CUSB2Lib._IMUSB2Events_Event.OnINT
        {
            add { add_OnINT(value); }
            remove { remove_OnINT(value); }
        }

        /// <summary>
        /// Unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void ReleaseSinks()
        {
            lock (this)
            {
                if ((object)m_ConnectionPoint == null)
                {
                    return;
                }
                foreach (CUSB2Lib._IMUSB2Events_SinkHelper tmpSinkHelper in m_aEventSinkHelpers)
                {
                    m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                }
                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
