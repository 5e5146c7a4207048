/*
 * Bridges the COM connection point for OnComm to .NET event subscription. The connection point is
 * looked up lazily on the first add. Each add advises a new sink helper that holds the delegate
 * and its cookie, and each remove unadvises the first sink whose delegate matches. After the last
 * sink is removed, the connection point is released and state is cleared, so the next add looks it
 * up again.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
namespace NETCommOCX
{
	internal sealed partial class __NETComm_EventProvider : __NETComm_Event, IDisposable
	{

		// object implementing connectionpointcontainer interface
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		// list of eventsink helper classes
		private ArrayList m_aEventSinkHelpers;
		// referenced point object
		private UCOMIConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			Guid IID = new Guid("e6501bd4-dd07-47ba-9894-e4840aed68f2");
			m_ConnectionPointContainer.FindConnectionPoint(ref IID, out pCP);
			m_ConnectionPoint = pCP;
			m_aEventSinkHelpers = new ArrayList();
		}

		public new void add_OnComm(__NETComm_OnCommEventHandler d)
		{
			// Serializes add and remove so lazy setup and the sink list stay consistent.
			lock(this)
			{
				if (m_ConnectionPoint == null) 
					Init();

				__NETComm_SinkHelper pSink = new __NETComm_SinkHelper();

				int dwCookie = 0;
				// The returned cookie is kept on the sink so removal can unadvise exactly this
				// subscription.
				m_ConnectionPoint.Advise(pSink, out dwCookie);
				pSink.m_dwCookie = dwCookie;
				pSink.m_OnCommDelegate = d;
				m_aEventSinkHelpers.Add(pSink);
			}
		}

		public new void remove_OnComm(__NETComm_OnCommEventHandler d)
		{
			lock(this)
			{
				// The list is null before the first add and after the last removal, so that counts
				// as zero sinks.
				int len = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < len; i++)
				{
					__NETComm_SinkHelper pSink = (__NETComm_SinkHelper)m_aEventSinkHelpers[i];
					if (pSink.m_OnCommDelegate!=null && pSink.m_OnCommDelegate.Equals(d)) 
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
						// len was taken before RemoveAt, so 1 means the list is now empty.
						if (len == 1) //if the last one
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}

				}
			}
		}

		// constructor
		public __NETComm_EventProvider(object pCPC)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)pCPC;
		}

		public void Dispose()
		{
			ReleaseSinks();
			GC.SuppressFinalize(this);
		}
	}
}
