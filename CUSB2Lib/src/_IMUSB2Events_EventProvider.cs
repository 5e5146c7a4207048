/*
 * Routes .NET subscriptions to the OnINT event onto a COM connection point of the container passed
 * to the constructor. The first add_OnINT calls Init, which looks up the connection point by
 * interface ID and starts the helper list. Each subscription gets its own sink helper, advised on
 * that point, whose cookie is kept for unadvising. remove_OnINT undoes one subscription and, after
 * removing the last, releases the point and clears the state so a later add starts over.
 */
#pragma warning disable 1591

namespace CUSB2Lib
{
    internal sealed partial class _IMUSB2Events_EventProvider : CUSB2Lib._IMUSB2Events_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds one sink helper per active subscription; null before Init and after the last
        /// subscription is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means not yet initialized or already released; add_OnINT tests it to decide whether
        /// to call Init.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint tmpConnectionPoint;
            System.Guid tmpIID;
            byte[] temp = new byte[] {
			95,
			202,
			168,
			215,
			108,
			117,
			215,
			17,
			131,
			41,
			0,
			5,
			93,
			114,
			68,
			49};
            // The 16 bytes form the interface ID of the event interface whose connection point is
            // requested.
            tmpIID = new System.Guid(temp);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            m_ConnectionPoint = tmpConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_OnINT(CUSB2Lib._IMUSB2Events_OnINTEventHandler Param0)
        {
            lock (this)
            {
                if ((object)m_ConnectionPoint == null)
                {
                    Init();
                }
                CUSB2Lib._IMUSB2Events_SinkHelper tmpSinkHelper = new CUSB2Lib._IMUSB2Events_SinkHelper();
                int tmpCookie;
                // Advise returns the cookie that Unadvise later needs to detach this helper.
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnINTDelegate = Param0;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }

        public void remove_OnINT(CUSB2Lib._IMUSB2Events_OnINTEventHandler Param0)
        {
            lock (this)
            {
                // Count is taken before any removal, so a value of 1 means the matched helper was
                // the only one.
                int numEventSinkHelpers = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < numEventSinkHelpers)
                {
                    do
                    {
                        CUSB2Lib._IMUSB2Events_SinkHelper tmpSinkHelper = ((CUSB2Lib._IMUSB2Events_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Only the first helper whose delegate equals Param0 is removed, so a
                        // handler added twice needs two removals.
                        if ((((null != tmpSinkHelper.m_OnINTDelegate) && tmpSinkHelper.m_OnINTDelegate.Equals(Param0)) == true))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // Example: with three helpers, removing one leaves two and keeps the
                            // point; with one helper, the point is released and both fields reset.
                            if (1 < numEventSinkHelpers)
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                        index = (index + 1);
                    }
                    while ((index < numEventSinkHelpers));
                }
            }
        }

        public _IMUSB2Events_EventProvider(object container)
        {
            // The cast throws InvalidCastException if the container does not implement the
            // connection point container interface.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }

        public void Dispose()
        {
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
}

#pragma warning restore 1591
