/*
 * Connects COM connection-point events to .NET CaptureError delegates. The first add finds the
 * connection point and creates the sink list. Each added handler gets its own sink helper, advised
 * on that point, which stores its cookie and delegate. Removing the last handler releases the
 * point, so a later add goes through Init again. Add and remove both hold a lock on this instance.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;
namespace SDK_2000Lib
{
 internal sealed partial class _DSDK_2000Events_EventProvider : _DSDK_2000Events_Event,IDisposable
 {
  private UCOMIConnectionPointContainer m_ConnectionPointContainer;
  private ArrayList m_aEventSinkHelpers;
  private UCOMIConnectionPoint m_ConnectionPoint;
  private void  Init()
  {
      UCOMIConnectionPoint tmpConnectionPoint = null;
      // The GUID selects the event interface whose connection point is requested.
      Guid tmpGuid = new Guid(0xb9b79078, 0xb818, 0x4617, 0x9c, 0x6a, 0xb8, 0xdb, 0xec, 0x63, 0xaa, 0x52);
      m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tmpConnectionPoint);
      m_ConnectionPoint = tmpConnectionPoint;
      m_aEventSinkHelpers = new ArrayList();
  }
  public  void add_CaptureError(_DSDK_2000Events_CaptureErrorEventHandler h)
  {
   try
   {
    Monitor.Enter(this);
    if (m_ConnectionPoint == null)
    {
     Init();
    }
    _DSDK_2000Events_SinkHelper tmpSinkHelper = new _DSDK_2000Events_SinkHelper();
    Int32 tmpCookie = 0;
    m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
    tmpSinkHelper.m_dwCookie = tmpCookie;
    tmpSinkHelper.m_CaptureErrorDelegate = h;
    m_aEventSinkHelpers.Add(tmpSinkHelper);
   }
   finally
   {
    Monitor.Exit(this);
   }
  }
  public  void remove_CaptureError(_DSDK_2000Events_CaptureErrorEventHandler h)
  {
   try
   {
    Monitor.Enter(this);
    Int32 index = 0;
    // A null list means no handlers are registered, so the loop is skipped.
    Int32 cnt = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
    while (index < cnt)
    {
     _DSDK_2000Events_SinkHelper tmpSinkHelper = (_DSDK_2000Events_SinkHelper) m_aEventSinkHelpers[index];
     // Only the first sink whose delegate equals h is removed, so a handler added twice needs two
     // removals.
     if ((tmpSinkHelper.m_CaptureErrorDelegate != null) && (((Delegate)tmpSinkHelper.m_CaptureErrorDelegate).Equals(h)))
     {
      m_aEventSinkHelpers.RemoveAt(index);
      m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
      // cnt was read before RemoveAt, so 1 means the list is now empty.
      if (cnt == 1)
      {
       Marshal.ReleaseComObject(m_ConnectionPoint);
       m_ConnectionPoint = null;
       m_aEventSinkHelpers = null;
      }
      break;
     }
     index ++;
    }
   }
   finally
   {
    Monitor.Exit(this);
   }
  }

  public _DSDK_2000Events_EventProvider(object connectionPointContainer)
  {
   m_ConnectionPointContainer = (UCOMIConnectionPointContainer) connectionPointContainer;
  }
  public void Dispose()
  {
   // Runs Finalize on this instance through reflection, then stops the runtime from finalizing it
   // again.
   typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
   System.GC.SuppressFinalize(this);
  }
 }
}
