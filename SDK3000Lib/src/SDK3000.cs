/*
 * Declares the property and event half of the SDK3000 control's COM binding: the _DSDK3000
 * dispinterface properties, their extern counterparts on SDK3000Class, the coclass interface and
 * the managed event interface. Property reads and writes on SDK3000Class reach the component by
 * DispId, so each property keeps the same DispId in the interface and the class. DblClick
 * subscriptions go through _DSDK3000Events_EventProvider, whose ReleaseSinks unadvises every
 * remaining sink and drops the connection point.
 */
namespace SDK3000Lib
{
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// The control's properties (DispId 1 to 37, ahead of the methods at 38 to 78), as the
    /// AxSDK3000 wrapper reads and writes them; colours are OLE COLORREF values.
    /// </summary>
    public partial interface _DSDK3000
    {
        /// <summary>
        /// DispIds 1 to 10 form one text-style set: height, width, weight, spacing, three style
        /// flags, background and text colour, and face name.
        /// </summary>
        [DispId(1)]
        int ToHeight { get; set; }

        [DispId(2)]
        int ToWidth { get; set; }

        [DispId(3)]
        int ToWeight { get; set; }

        [DispId(4)]
        int ToSpacing { get; set; }

        [DispId(5)]
        bool ToItalic { get; set; }

        [DispId(6)]
        bool ToUnderline { get; set; }

        [DispId(7)]
        bool ToStrikeOut { get; set; }

        [DispId(8)]
        uint ToBkColor { get; set; }

        [DispId(9)]
        uint ToTextColor { get; set; }

        [DispId(10)]
        string ToFaceName { get; set; }

        /// <summary>
        /// DispIds 11 to 20 repeat that set under the Do prefix, ten higher: DoHeight is 11 where
        /// ToHeight is 1, and DoFaceName is 20 where ToFaceName is 10.
        /// </summary>
        [DispId(11)]
        int DoHeight { get; set; }

        [DispId(12)]
        int DoWidth { get; set; }

        [DispId(13)]
        int DoWeight { get; set; }

        [DispId(14)]
        int DoSpacing { get; set; }

        [DispId(15)]
        bool DoItalic { get; set; }

        [DispId(16)]
        bool DoUnderline { get; set; }

        [DispId(17)]
        bool DoStrikeOut { get; set; }

        [DispId(18)]
        uint DoBkColor { get; set; }

        [DispId(19)]
        uint DoTextColor { get; set; }

        [DispId(20)]
        string DoFaceName { get; set; }

        /// <summary>
        /// DispIds 21 to 25 add a show flag, position, transparency and the text itself for the To
        /// set.
        /// </summary>
        [DispId(21)]
        bool ToShow { get; set; }

        [DispId(22)]
        int ToLeft { get; set; }

        [DispId(23)]
        int ToTop { get; set; }

        [DispId(24)]
        bool ToTransparent { get; set; }

        [DispId(25)]
        string ToText { get; set; }

        /// <summary>
        /// DispIds 26 to 29 mirror 21 to 24 for the Do set; there is no Do counterpart of ToText.
        /// </summary>
        [DispId(26)]
        bool DoShow { get; set; }

        [DispId(27)]
        int DoLeft { get; set; }

        [DispId(28)]
        int DoTop { get; set; }

        [DispId(29)]
        bool DoTransparent { get; set; }

        /// <summary>
        /// DispIds 30 to 34 are picture adjustments typed as plain ints; nothing here limits their
        /// range.
        /// </summary>
        [DispId(30)]
        int Brightness { get; set; }

        [DispId(31)]
        int Contrast { get; set; }

        [DispId(32)]
        int Hue { get; set; }

        [DispId(33)]
        int Saturation { get; set; }

        [DispId(34)]
        int Sharpness { get; set; }

        /// <summary>
        /// FrameRate is an int here, unlike the double FrameRate of the SDK_2000 control.
        /// </summary>
        [DispId(35)]
        int FrameRate { get; set; }

        [DispId(36)]
        int VideoSource { get; set; }

        [DispId(37)]
        bool FastSwitchSource { get; set; }
    }

    public partial class SDK3000Class
    {
        /// <summary>
        /// Each extern property has no body; the runtime binds it to the component by its DispId,
        /// which must equal the one in the interface.
        /// </summary>
        [DispId(1)]
        public virtual extern int ToHeight { get; set; }

        [DispId(2)]
        public virtual extern int ToWidth { get; set; }

        [DispId(3)]
        public virtual extern int ToWeight { get; set; }

        [DispId(4)]
        public virtual extern int ToSpacing { get; set; }

        [DispId(5)]
        public virtual extern bool ToItalic { get; set; }

        [DispId(6)]
        public virtual extern bool ToUnderline { get; set; }

        [DispId(7)]
        public virtual extern bool ToStrikeOut { get; set; }

        /// <summary>
        /// uint matches the interface's colour type, so a COLORREF keeps the same bits in both
        /// directions.
        /// </summary>
        [DispId(8)]
        public virtual extern uint ToBkColor { get; set; }

        [DispId(9)]
        public virtual extern uint ToTextColor { get; set; }

        [DispId(10)]
        public virtual extern string ToFaceName { get; set; }

        [DispId(11)]
        public virtual extern int DoHeight { get; set; }

        [DispId(12)]
        public virtual extern int DoWidth { get; set; }

        [DispId(13)]
        public virtual extern int DoWeight { get; set; }

        [DispId(14)]
        public virtual extern int DoSpacing { get; set; }

        [DispId(15)]
        public virtual extern bool DoItalic { get; set; }

        [DispId(16)]
        public virtual extern bool DoUnderline { get; set; }

        [DispId(17)]
        public virtual extern bool DoStrikeOut { get; set; }

        [DispId(18)]
        public virtual extern uint DoBkColor { get; set; }

        [DispId(19)]
        public virtual extern uint DoTextColor { get; set; }

        [DispId(20)]
        public virtual extern string DoFaceName { get; set; }

        [DispId(21)]
        public virtual extern bool ToShow { get; set; }

        [DispId(22)]
        public virtual extern int ToLeft { get; set; }

        [DispId(23)]
        public virtual extern int ToTop { get; set; }

        [DispId(24)]
        public virtual extern bool ToTransparent { get; set; }

        [DispId(25)]
        public virtual extern string ToText { get; set; }

        [DispId(26)]
        public virtual extern bool DoShow { get; set; }

        [DispId(27)]
        public virtual extern int DoLeft { get; set; }

        [DispId(28)]
        public virtual extern int DoTop { get; set; }

        [DispId(29)]
        public virtual extern bool DoTransparent { get; set; }

        [DispId(30)]
        public virtual extern int Brightness { get; set; }

        [DispId(31)]
        public virtual extern int Contrast { get; set; }

        [DispId(32)]
        public virtual extern int Hue { get; set; }

        [DispId(33)]
        public virtual extern int Saturation { get; set; }

        [DispId(34)]
        public virtual extern int Sharpness { get; set; }

        [DispId(35)]
        public virtual extern int FrameRate { get; set; }

        [DispId(36)]
        public virtual extern int VideoSource { get; set; }

        [DispId(37)]
        public virtual extern bool FastSwitchSource { get; set; }

        /// <summary>
        /// Declared on the class as well, so the event can be used without casting to
        /// _DSDK3000Events_Event.
        /// </summary>
        public virtual extern event _DSDK3000Events_DblClickEventHandler DblClick;
    }

    /// <summary>
    /// Coclass interface: the default interface and the events, so new SDK3000() creates SDK3000Class.
    /// </summary>
    [ComImport, Guid("8C228E93-79DA-48D1-B4BF-C11836F00200"), CoClass(typeof(SDK3000Class))]
    public interface SDK3000 : _DSDK3000, _DSDK3000Events_Event
    {
    }

    /// <summary>
    /// Managed events of the control; the runtime hands subscriptions to _DSDK3000Events_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(_DSDK3000Events), typeof(_DSDK3000Events_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _DSDK3000Events_Event
    {
        /// <summary>
        /// DblClick has no arguments, matching its delegate.
        /// </summary>
        event _DSDK3000Events_DblClickEventHandler DblClick;
    }

    internal sealed partial class _DSDK3000Events_EventProvider
    {
        event _DSDK3000Events_DblClickEventHandler _DSDK3000Events_Event.DblClick
        {
            // The explicit implementation forwards to add_DblClick and remove_DblClick of this
            // class.
            add { this.add_DblClick(value); }
            remove { this.remove_DblClick(value); }
        }

        /// <summary>
        /// Called by Dispose: ends every connection still held and lets the connection point go.
        /// </summary>
        private void ReleaseSinks()
        {
            // Monitor.Enter paired with Exit in finally works like a lock statement, and the early
            // return below still releases the lock.
            Monitor.Enter(this);
            try
            {
                // A null connection point means release already ran or no connection was made, so
                // a second call does nothing.
                if (this.m_ConnectionPoint == null)
                {
                    return;
                }
                foreach (_DSDK3000Events_SinkHelper sink in this.m_aEventSinkHelpers)
                {
                    this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                }
                // ReleaseComObject throws for an object that is not a COM object, so it is called
                // only when it is one.
                if (Marshal.IsComObject(this.m_ConnectionPoint))
                {
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
                // Both fields are cleared so later calls return early instead of unadvising again.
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
