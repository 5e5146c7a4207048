using StandIns;
using TeeChart;
using Xunit;

public class TeeChartTests
{
    [Fact]
    public void SeriesAreAddedClonedExchangedAndRemoved()
    {
        TChart chart = new Chart();
        int a = chart.AddSeries((ESeriesClass)0);
        int b = chart.CloneSeries(a);
        chart.ExchangeSeries(a, b);
        Assert.Equal("Series2", chart.SeriesTitleLegend(a));
        chart.RemoveSeries(a);
        Assert.Equal("Series1", chart.SeriesTitleLegend(0));
        uint free = chart.GetFreeSeriesColor(true);
        Assert.True(chart.IsFreeSeriesColor(free, true));
        Assert.False(chart.IsFreeSeriesColor(((ChartSeries)chart.Series(0)).Color, true));
        TeePreviewPanel panel = new ChartPreviewPanel();
        panel.AddChart(chart);
        Assert.Same(chart, ((ChartPreviewPanel)panel).Charts[0]);
    }
}
