/*
 * Declares the dispatch members of a chart control and of its editor, previewer, preview panel,
 * list box and commander components, each member tagged with the DispId it is invoked by. Each
 * component pairs a members interface with an events interface, empty here, under a combined
 * interface such as TChart, and that combined type is the one other members take. AboutBox carries
 * the standard OLE DISPID_ABOUTBOX value of -552 on every interface.
 */
namespace TeeChart
{
    using System;
    using System.Runtime.InteropServices;

    // The interfaces the coclasses in Interop.TeeChart.cs implement, with the members those
    // coclasses show and the same DispIds. The code does not give their interface IDs, so they
    // are plain interfaces rather than ComImport ones; the enums keep no named values for the
    // same reason, callers pass the control's numbers.

    public enum ESeriesClass
    {
    }

    public enum EDateTimeStep
    {
    }

    public enum EAxisType
    {
    }

    /// <summary>
    /// A series of a chart, as TChart.Series and GetLabelsSeries hand it out.
    /// </summary>
    public interface ISeries
    {
    }

    /// <summary>
    /// Every member is invoked through its DispId, so the number, not the member name or its place
    /// in the list, is what must match the control.
    /// </summary>
    public interface ITChart
    {
        [DispId(-552)]
        void AboutBox();

        [DispId(28)]
        int AddSeries([In] ESeriesClass SeriesClass);

        [DispId(29)]
        void ChangeSeriesType([In] int SeriesIndex, [In] ESeriesClass NewSeriesType);

        [DispId(30)]
        int CloneSeries([In] int SourceSeriesIndex);

        /// <summary>
        /// The device context handle is passed as a 32-bit int, beside the four edges of the
        /// rectangle.
        /// </summary>
        [DispId(31)]
        void Draw([In] int DC, [In] int Left, [In] int Top, [In] int Right, [In] int Bottom);

        [DispId(32)]
        void ExchangeSeries([In] int Series1, [In] int Series2);

        [DispId(33)]
        double GetDateTimeStep([In] EDateTimeStep DateTimeStep);

        /// <summary>
        /// The color comes back as an OLE_COLOR, a 32-bit value held in a uint, and
        /// IsFreeSeriesColor takes a color in the same form.
        /// </summary>
        [DispId(34)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint GetFreeSeriesColor([In] bool CheckBackgroundColor);

        /// <summary>
        /// The returned series is marshalled as a COM interface pointer.
        /// </summary>
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISeries GetLabelsSeries([In] EAxisType DestAxis);

        [DispId(36)]
        bool IsFreeSeriesColor([In, ComAliasName("stdole.OLE_COLOR")] uint AColor, [In] bool CheckBackgroundColor);

        [DispId(37)]
        void RemoveAllSeries();

        [DispId(38)]
        void RemoveSeries([In] int SeriesIndex);

        [DispId(39)]
        void Repaint();

        [DispId(40)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SeriesTitleLegend([In] int ASeriesIndex);

        /// <summary>
        /// When no argument is given, SeriesIndex is passed as -1.
        /// </summary>
        [DispId(41)]
        void ShowEditor([Optional, DefaultParameterValue(-1)] int SeriesIndex);

        [DispId(42)]
        void StopMouse();

        [DispId(46)]
        void EditOneSeries([In] int SeriesIndex);

        [DispId(50)]
        void ChartRect([In] int Left, [In] int Top, [In] int Right, [In] int Bottom);

        /// <summary>
        /// ClearChart (55) stands before RefreshData (54); order in the interface has no effect
        /// because dispatch goes by DispId.
        /// </summary>
        [DispId(55)]
        void ClearChart();

        [DispId(54)]
        void RefreshData();

        [DispId(56)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISeries Series([In] int SeriesIndex);
    }

    public interface ITChartEvents_Event
    {
    }

    /// <summary>
    /// Joins the chart's methods and events into the one type that AddChart on the preview panel
    /// accepts.
    /// </summary>
    public interface TChart : ITChart, ITChartEvents_Event
    {
    }

    public interface ITeeEditor
    {
        [DispId(-552)]
        void AboutBox();

        [DispId(4)]
        void ShowEditor();
    }

    public interface TeeEditor : ITeeEditor
    {
    }

    public interface ITeePreviewer
    {
        [DispId(-552)]
        void AboutBox();

        [DispId(3)]
        void ShowPreview();
    }

    public interface TeePreviewer : ITeePreviewer
    {
    }

    public interface ITeePreviewPanel
    {
        [DispId(-552)]
        void AboutBox();

        [DispId(12)]
        void Repaint();

        /// <summary>
        /// The chart is handed over as an interface pointer to the combined TChart type.
        /// </summary>
        [DispId(14)]
        void AddChart([In, MarshalAs(UnmanagedType.Interface)] TChart Value);

        [DispId(18)]
        void PrintPage();

        [DispId(16)]
        void AddChartLink([In] int Value);
    }

    public interface ITeePreviewPanelEvents_Event
    {
    }

    public interface TeePreviewPanel : ITeePreviewPanel, ITeePreviewPanelEvents_Event
    {
    }

    public interface ITeeListBox
    {
        [DispId(-552)]
        void AboutBox();

        [DispId(2)]
        void UpdateSeries();
    }

    public interface ITeeListBoxEvents_Event
    {
    }

    public interface TeeListBox : ITeeListBox, ITeeListBoxEvents_Event
    {
    }

    public interface ITeeCommander
    {
        [DispId(-552)]
        void AboutBox();
    }

    public interface ITeeCommanderEvents_Event
    {
    }

    public interface TeeCommander : ITeeCommander, ITeeCommanderEvents_Event
    {
    }
}
