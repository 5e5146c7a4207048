// Stand-in for the chart ActiveX control family (TeeChart.TChart and its editor, previewer,
// preview panel, series list box and commander; a whole host control): it keeps the series list
// (type, title, colour) and what the caller hands in, and does the plain work a caller can see on
// that list. Nothing is drawn: Repaint and Draw count their calls, the dialogs only note that
// they were asked for. Series colours come from a fixed palette; a new series is titled
// "Series" and a running number.
namespace StandIns
{
    using System.Collections.Generic;
    using System.Drawing;
    using TeeChart;

    public class ChartSeries : ISeries
    {
        public ESeriesClass Kind;
        public string Title;
        public uint Color;
    }

    public class Chart : TChart
    {
        static readonly Color[] palette = { Color.Red, Color.Green, Color.Yellow, Color.Blue, Color.White, Color.Gray, Color.Fuchsia, Color.Teal, Color.Navy, Color.Maroon, Color.Lime, Color.Olive, Color.Purple, Color.Silver, Color.Aqua, Color.Black };

        public readonly List<ChartSeries> SeriesList = new List<ChartSeries>();
        public uint BackColor = (uint)ColorTranslator.ToOle(Color.White);
        public int Repaints, Draws, EditorShownFor = -2;
        public Rectangle ChartBounds;
        int made;

        public int AddSeries(ESeriesClass SeriesClass)
        {
            SeriesList.Add(new ChartSeries { Kind = SeriesClass, Title = "Series" + ++made, Color = GetFreeSeriesColor(true) });
            return SeriesList.Count - 1;
        }

        public void ChangeSeriesType(int SeriesIndex, ESeriesClass NewSeriesType)
        {
            SeriesList[SeriesIndex].Kind = NewSeriesType;
        }

        public int CloneSeries(int SourceSeriesIndex)
        {
            return AddSeries(SeriesList[SourceSeriesIndex].Kind);
        }

        public void ExchangeSeries(int Series1, int Series2)
        {
            ChartSeries first = SeriesList[Series1];
            SeriesList[Series1] = SeriesList[Series2];
            SeriesList[Series2] = first;
        }

        public void RemoveSeries(int SeriesIndex) { SeriesList.RemoveAt(SeriesIndex); }
        public void RemoveAllSeries() { SeriesList.Clear(); }
        public void ClearChart() { SeriesList.Clear(); }
        public ISeries Series(int SeriesIndex) { return SeriesList[SeriesIndex]; }
        public string SeriesTitleLegend(int ASeriesIndex) { return SeriesList[ASeriesIndex].Title; }
        public ISeries GetLabelsSeries(EAxisType DestAxis) { return SeriesList.Count > 0 ? SeriesList[0] : null; }

        public uint GetFreeSeriesColor(bool CheckBackgroundColor)
        {
            foreach (Color color in palette)
            {
                uint ole = (uint)ColorTranslator.ToOle(color);
                if (IsFreeSeriesColor(ole, CheckBackgroundColor))
                    return ole;
            }
            return (uint)ColorTranslator.ToOle(palette[SeriesList.Count % palette.Length]);
        }

        public bool IsFreeSeriesColor(uint AColor, bool CheckBackgroundColor)
        {
            if (CheckBackgroundColor && AColor == BackColor)
                return false;
            foreach (ChartSeries series in SeriesList)
                if (series.Color == AColor)
                    return false;
            return true;
        }

        public void Repaint() { Repaints++; }
        public void RefreshData() { Repaints++; }
        public void Draw(int DC, int Left, int Top, int Right, int Bottom) { Draws++; }
        public void ChartRect(int Left, int Top, int Right, int Bottom) { ChartBounds = Rectangle.FromLTRB(Left, Top, Right, Bottom); }
        public void ShowEditor(int SeriesIndex = -1) { EditorShownFor = SeriesIndex; }
        public void EditOneSeries(int SeriesIndex) { EditorShownFor = SeriesIndex; }
        public double GetDateTimeStep(EDateTimeStep DateTimeStep) { return 0; }
        public void StopMouse() { }
        public void AboutBox() { }
    }

    public class ChartEditor : TeeEditor
    {
        public int Shown;
        public void ShowEditor() { Shown++; }
        public void AboutBox() { }
    }

    public class ChartPreviewer : TeePreviewer
    {
        public int Shown;
        public void ShowPreview() { Shown++; }
        public void AboutBox() { }
    }

    public class ChartPreviewPanel : TeePreviewPanel
    {
        public readonly List<TChart> Charts = new List<TChart>();
        public readonly List<int> ChartLinks = new List<int>();
        public int Repaints, PagesPrinted;
        public void AddChart(TChart Value) { Charts.Add(Value); }
        public void AddChartLink(int Value) { ChartLinks.Add(Value); }
        public void Repaint() { Repaints++; }
        public void PrintPage() { PagesPrinted++; }
        public void AboutBox() { }
    }

    public class ChartListBox : TeeListBox
    {
        public int Updates;
        public void UpdateSeries() { Updates++; }
        public void AboutBox() { }
    }

    public class ChartCommander : TeeCommander
    {
        public void AboutBox() { }
    }
}
