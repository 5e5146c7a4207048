#pragma warning disable 1591

namespace TeeChart
{

    /// <summary>
    /// Sequential layout with Pack = 4 keeps X then Y as two adjacent 4-byte ints, 8 bytes in all,
    /// matching the native record; reordering or adding fields changes what native code reads.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("FA0DD785-212A-11D6-9597-006008A7EED4")]
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 4)]
    public struct TeePoint2D
    {

        public int X;

        public int Y;
    }

    /// <summary>
    /// Uses the same layout rules as TeePoint2D: four ints in the order Left, Top, Right, Bottom,
    /// 16 bytes in total, so the field order must not change.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("105CD928-ED20-11D4-93AC-006008A7EED4")]
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 4)]
    public struct TeeRect
    {

        public int Left;

        public int Top;

        public int Right;

        public int Bottom;
    }
}
namespace TeeChart
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComSourceInterfaces names the event interface in a null-separated list ended by a double
    /// null. Together with ITeeCommanderEvents_Event, it lets handlers attached to .NET events be
    /// wired to the COM object's connection point. ClassInterface None means no extra class
    /// interface is exposed, so callers work through the listed interfaces.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces("TeeChart.ITeeCommanderEvents\0\0")]
    [Guid("B6C10532-FB89-11D4-93C9-006008A7EED4")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    public class TeeCommanderClass : ITeeCommander, TeeCommander, ITeeCommanderEvents_Event
    {

        /// <summary>
        /// -552 is the standard OLE dispatch identifier for an about box, shared by every class
        /// here. InternalCall with the Runtime code type means there is no managed body, and the
        /// call goes straight to the COM object.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void AboutBox();
    }

    /// <summary>
    /// Has no ComSourceInterfaces, so unlike the commander, list box, preview panel and chart
    /// classes, it exposes no COM events to managed handlers.
    /// </summary>
    [ComImport]
    [Guid("B6C10530-FB89-11D4-93C9-006008A7EED4")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    public class TeeEditorClass : ITeeEditor, TeeEditor
    {

        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void AboutBox();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        public extern virtual void ShowEditor();
    }

    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("TeeChart.ITeeListBoxEvents\0\0")]
    [Guid("B6C1052D-FB89-11D4-93C9-006008A7EED4")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    public class TeeListBoxClass : ITeeListBox, TeeListBox, ITeeListBoxEvents_Event
    {

        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void AboutBox();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        public extern virtual void UpdateSeries();
    }

    [ComImport]
    [ComSourceInterfaces("TeeChart.ITeePreviewPanelEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1FDB3FEB-A12B-4A8F-9BA7-CC342949D9AF")]
    public class TeePreviewPanelClass : ITeePreviewPanel, TeePreviewPanel, ITeePreviewPanelEvents_Event
    {

        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void AboutBox();

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void Repaint();

        /// <summary>
        /// The chart argument is passed to the COM side as an interface pointer, not as a copy, so
        /// later changes to that chart are seen through the same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(14)]
        public extern virtual void AddChart([In, MarshalAs(UnmanagedType.Interface)] TChart Value);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(18)]
        public extern virtual void PrintPage();

        /// <summary>
        /// Takes a plain int rather than an interface; what the value refers to is decided by the
        /// COM object.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void AddChartLink([In] int Value);
    }

    [ComImport]
    [Guid("B6C10531-FB89-11D4-93C9-006008A7EED4")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    public class TeePreviewerClass : ITeePreviewer, TeePreviewer
    {

        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void AboutBox();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        public extern virtual void ShowPreview();
    }

    /// <summary>
    /// Main chart class, with its events coming through ITChartEvents_Event. Series are addressed
    /// by integer index in the methods below, and those indexes are passed unchanged to the COM
    /// object.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B6C10489-FB89-11D4-93C9-006008A7EED4")]
    [ComSourceInterfaces("TeeChart.ITChartEvents\0\0")]
    public class TChartClass : ITChart, TChart, ITChartEvents_Event
    {

        [DispId(-552)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void AboutBox();

        /// <summary>
        /// Returns an int produced by the COM object. ChangeSeriesType, CloneSeries, RemoveSeries,
        /// EditOneSeries and Series take the same kind of integer series index.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual int AddSeries([In] ESeriesClass SeriesClass);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(29)]
        public extern virtual void ChangeSeriesType([In] int SeriesIndex, [In] ESeriesClass NewSeriesType);

        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual int CloneSeries([In] int SourceSeriesIndex);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(31)]
        public extern virtual void Draw([In] int DC, [In] int Left, [In] int Top, [In] int Right, [In] int Bottom);

        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void ExchangeSeries([In] int Series1, [In] int Series2);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(33)]
        public extern virtual double GetDateTimeStep([In] EDateTimeStep DateTimeStep);

        /// <summary>
        /// ComAliasName records that the 32-bit unsigned result is of type OLE_COLOR.
        /// IsFreeSeriesColor takes a value in the same form, so a color from here can be passed
        /// straight back to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        [DispId(34)]
        public extern virtual uint GetFreeSeriesColor([In] bool CheckBackgroundColor);

        /// <summary>
        /// Returns a runtime callable wrapper around the COM series interface; a null interface
        /// pointer from COM comes back as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual ISeries GetLabelsSeries([In] EAxisType DestAxis);

        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual bool IsFreeSeriesColor([In, ComAliasName("stdole.OLE_COLOR")] uint AColor, [In] bool CheckBackgroundColor);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(37)]
        public extern virtual void RemoveAllSeries();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(38)]
        public extern virtual void RemoveSeries([In] int SeriesIndex);

        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void Repaint();

        /// <summary>
        /// The BSTR returned by COM is converted to a managed string and released by the
        /// marshaller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(40)]
        public extern virtual string SeriesTitleLegend([In] int ASeriesIndex);

        /// <summary>
        /// Optional together with DefaultParameterValue lets callers omit the argument, in which
        /// case -1 is sent to the COM object.
        /// </summary>
        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void ShowEditor([Optional, DefaultParameterValue(-1)] int SeriesIndex);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(42)]
        public extern virtual void StopMouse();

        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void EditOneSeries([In] int SeriesIndex);

        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void ChartRect([In] int Left, [In] int Top, [In] int Right, [In] int Bottom);

        /// <summary>
        /// DispIds 55 and 54 appear out of declaration order; late-bound dispatch goes by the
        /// DispId, not by the position of the method in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(55)]
        public extern virtual void ClearChart();

        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public extern virtual void RefreshData();

        /// <summary>
        /// Like GetLabelsSeries, this wraps the returned COM series interface for managed use; the
        /// index is not checked on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(56)]
        public extern virtual ISeries Series([In] int SeriesIndex);
    }
}
