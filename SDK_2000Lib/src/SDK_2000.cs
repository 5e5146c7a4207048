/*
 * Declares the property and event half of the SDK_2000 control's COM binding, in the same pattern
 * as SDK3000. It covers the _DSDK_2000 properties, their extern counterparts on SDK_2000Class, the
 * coclass interface and the managed CaptureError event. Subscriptions go through
 * _DSDK_2000Events_EventProvider, whose finalizer unadvises any sinks left and releases the
 * connection point.
 */
namespace SDK_2000Lib
{
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// The control's properties (DispId 1 to 17, ahead of the methods at 18 to 55), as the
    /// AxSDK_2000 wrapper reads and writes them.
    /// </summary>
    public partial interface _DSDK_2000
    {
        [DispId(1)]
        bool CaptureAudio { get; set; }

        /// <summary>
        /// A double here, so it can hold fractional values such as 12.5, unlike the int FrameRate
        /// of SDK3000.
        /// </summary>
        [DispId(2)]
        double FrameRate { get; set; }

        /// <summary>
        /// DispIds 3 to 11 come in three groups of a show flag followed by x and y: logo at 3 to 5,
        /// date at 6 to 8, and time at 9 to 11.
        /// </summary>
        [DispId(3)]
        bool ShowLogo { get; set; }

        [DispId(4)]
        int xLogo { get; set; }

        [DispId(5)]
        int yLogo { get; set; }

        [DispId(6)]
        bool ShowDate { get; set; }

        [DispId(7)]
        int xDate { get; set; }

        [DispId(8)]
        int yDate { get; set; }

        [DispId(9)]
        bool ShowTime { get; set; }

        [DispId(10)]
        int xTime { get; set; }

        [DispId(11)]
        int yTime { get; set; }

        [DispId(12)]
        int VideoStandard { get; set; }

        [DispId(13)]
        int Brightness { get; set; }

        [DispId(14)]
        int Contrast { get; set; }

        [DispId(15)]
        int Hue { get; set; }

        /// <summary>
        /// VideoSource sits at 16, between Hue and Saturation; the DispId, not the declaration
        /// order, is what binds it.
        /// </summary>
        [DispId(16)]
        int VideoSource { get; set; }

        [DispId(17)]
        int Saturation { get; set; }
    }

    public partial class SDK_2000Class
    {
        /// <summary>
        /// Each extern property binds to the component by the same DispId as in _DSDK_2000.
        /// </summary>
        [DispId(1)]
        public virtual extern bool CaptureAudio { get; set; }

        [DispId(2)]
        public virtual extern double FrameRate { get; set; }

        [DispId(3)]
        public virtual extern bool ShowLogo { get; set; }

        [DispId(4)]
        public virtual extern int xLogo { get; set; }

        [DispId(5)]
        public virtual extern int yLogo { get; set; }

        [DispId(6)]
        public virtual extern bool ShowDate { get; set; }

        [DispId(7)]
        public virtual extern int xDate { get; set; }

        [DispId(8)]
        public virtual extern int yDate { get; set; }

        [DispId(9)]
        public virtual extern bool ShowTime { get; set; }

        [DispId(10)]
        public virtual extern int xTime { get; set; }

        [DispId(11)]
        public virtual extern int yTime { get; set; }

        [DispId(12)]
        public virtual extern int VideoStandard { get; set; }

        [DispId(13)]
        public virtual extern int Brightness { get; set; }

        [DispId(14)]
        public virtual extern int Contrast { get; set; }

        [DispId(15)]
        public virtual extern int Hue { get; set; }

        [DispId(16)]
        public virtual extern int VideoSource { get; set; }

        [DispId(17)]
        public virtual extern int Saturation { get; set; }

        /// <summary>
        /// Declared on the class as well, so the event is reachable on an SDK_2000Class instance.
        /// </summary>
        public virtual extern event _DSDK_2000Events_CaptureErrorEventHandler CaptureError;
    }

    /// <summary>
    /// Coclass interface: the default interface and the events, so new SDK_2000() creates SDK_2000Class.
    /// </summary>
    [ComImport, Guid("A554A530-4EF2-4165-9EE4-B0452016D698"), CoClass(typeof(SDK_2000Class))]
    public interface SDK_2000 : _DSDK_2000, _DSDK_2000Events_Event
    {
    }

    /// <summary>
    /// Managed events of the control; the runtime hands subscriptions to _DSDK_2000Events_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(_DSDK_2000Events), typeof(_DSDK_2000Events_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _DSDK_2000Events_Event
    {
        event _DSDK_2000Events_CaptureErrorEventHandler CaptureError;
    }

    internal sealed partial class _DSDK_2000Events_EventProvider
    {
        event _DSDK_2000Events_CaptureErrorEventHandler _DSDK_2000Events_Event.CaptureError
        {
            // Forwards to add_CaptureError and remove_CaptureError of this class.
            add { this.add_CaptureError(value); }
            remove { this.remove_CaptureError(value); }
        }

        /// <summary>
        /// Reached from Dispose (and by the collector): ends every connection still held and lets
        /// the connection point go.
        /// </summary>
        ~_DSDK_2000Events_EventProvider()
        {
            // Monitor.Enter with Exit in the finally block holds the provider's lock for the whole
            // release, including the early return.
            Monitor.Enter(this);
            try
            {
                // Null means the release already ran, so nothing is unadvised twice.
                if (this.m_ConnectionPoint == null)
                {
                    return;
                }
                foreach (_DSDK_2000Events_SinkHelper sink in this.m_aEventSinkHelpers)
                {
                    this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                }
                // ReleaseComObject throws for an object that is not a COM object, hence the check.
                if (Marshal.IsComObject(this.m_ConnectionPoint))
                {
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
                // Clearing both fields makes any later run return at the null check.
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
