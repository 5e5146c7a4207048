// Manages series on the chart control through its TChart interface, with the chart stand-ins in
// place of the ActiveX controls, and prints what each call returned.
using System;
using System.Drawing;
using StandIns;
using TeeChart;

static class Program
{
    static void Main()
    {
        // Held as the TChart interface. The casts back to Chart below reach SeriesList, Repaints
        // and Draws, which the interface does not offer.
        TChart chart = new Chart();
        int first = chart.AddSeries((ESeriesClass)0);
        int second = chart.AddSeries((ESeriesClass)1);
        // CloneSeries gives the index of the new copy, which is removed again further down.
        int clone = chart.CloneSeries(first);
        Console.WriteLine("AddSeries: " + first + ", " + second + ", CloneSeries: " + clone);
        chart.ExchangeSeries(first, second);
        Console.WriteLine("after ExchangeSeries: " + chart.SeriesTitleLegend(0) + ", " + chart.SeriesTitleLegend(1) + ", " + chart.SeriesTitleLegend(2));
        chart.RemoveSeries(clone);
        Console.WriteLine("after RemoveSeries: " + ((Chart)chart).SeriesList.Count + " series, labels series: " + ((ChartSeries)chart.GetLabelsSeries((EAxisType)0)).Title);
        uint free = chart.GetFreeSeriesColor(true);
        // GetFreeSeriesColor gives an OLE colour as a uint. It is cast to int for
        // ColorTranslator.FromOle, and the same uint is passed back to IsFreeSeriesColor.
        Console.WriteLine("GetFreeSeriesColor: " + ColorTranslator.FromOle((int)free) + ", IsFreeSeriesColor: " + chart.IsFreeSeriesColor(free, true));
        chart.Repaint();
        chart.Draw(0, 0, 0, 400, 300);
        chart.ShowEditor();
        TeeEditor editor = new ChartEditor();
        editor.ShowEditor();
        TeePreviewer previewer = new ChartPreviewer();
        previewer.ShowPreview();
        TeePreviewPanel panel = new ChartPreviewPanel();
        // The chart is added to the panel before PrintPage, and the panel's Charts count is
        // printed below.
        panel.AddChart(chart);
        panel.PrintPage();
        Console.WriteLine("repaints: " + ((Chart)chart).Repaints + ", draws: " + ((Chart)chart).Draws + ", charts on the preview panel: " + ((ChartPreviewPanel)panel).Charts.Count);
        Console.WriteLine("editor shown: " + ((ChartEditor)editor).Shown + ", preview shown: " + ((ChartPreviewer)previewer).Shown);
        // Runs last, after the counts are printed; SeriesList is then counted once more.
        chart.RemoveAllSeries();
        Console.WriteLine("after RemoveAllSeries: " + ((Chart)chart).SeriesList.Count + " series");
    }
}
