/*
 * Gives each bar its own tooltip and cursor. Load adds four bars and, at the same index, a tooltip
 * text and a cursor to the series' Interactivity lists. On each mouse move, a hit on a data point
 * of m_Bar looks up that point's text and cursor and applies them to the chart control. Any other
 * spot clears the tooltip and restores the default cursor, which DisconnectFromControlEvents also
 * does after unhooking.
 */
using System;
using System.Windows.Forms;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Samples.Explorer.Interactivity
{
	/// <summary>
	/// Gives each bar its own tooltip and cursor through the series' Interactivity; the bar under
	/// the mouse is found with HitTest and its tooltip and cursor are shown.
	/// </summary>
	public class TooltipsAndCursorUC : ExampleBaseUC
	{
		internal BarSeries m_Bar;
		internal ToolTip m_ToolTip = new ToolTip();

		public TooltipsAndCursorUC()
		{
			Load += new EventHandler(TooltipsAndCursorUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example shows a tooltip and a cursor of its own for each bar: move the mouse over the bars.";
		}

		internal override void DisconnectFromControlEvents()
		{
			m_ChartControl.MouseMove -= new MouseEventHandler(ChartControl_MouseMove);
			m_ToolTip.SetToolTip(m_ChartControl, null);
			m_ChartControl.Cursor = Cursors.Default;
		}

		private void TooltipsAndCursorUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Tooltips and Cursors");
			m_Bar = (BarSeries)m_ChartControl.Charts[0].Series.Add(SeriesType.Bar);
			string[] fruits = { "Apples", "Pears", "Plums", "Grapes" };
			CursorType[] cursors = { CursorType.Hand, CursorType.Cross, CursorType.Help, CursorType.SizeAll };
			for (int i = 0; i < fruits.Length; i++)
			{
				m_Bar.Add(20 + 15 * i, fruits[i]);
				// Values are 20, 35, 50 and 65, and the text repeats them, as in "Apples: 20". The
				// lists stay parallel to the data points, because the mouse handler indexes both
				// by DataPointIndex.
				m_Bar.Interactivity.Tooltips.Add(fruits[i] + ": " + (20 + 15 * i));
				m_Bar.Interactivity.Cursors.Add(cursors[i]);
			}
			m_Bar.Interactivity.TooltipMode = SeriesTooltipMode.DataPoints;
			m_Bar.Interactivity.CursorMode = SeriesCursorMode.DataPoints;
			m_ChartControl.MouseMove += new MouseEventHandler(ChartControl_MouseMove);
		}

		private void ChartControl_MouseMove(object sender, MouseEventArgs e)
		{
			HitTestResult hit = m_ChartControl.HitTest(e.X, e.Y);
			// The reference test skips hits on anything other than m_Bar, and the index test skips
			// negative indices, which are not data points.
			if (hit.Series == m_Bar && hit.DataPointIndex >= 0)
			{
				m_ToolTip.SetToolTip(m_ChartControl, m_Bar.Interactivity.GetTooltipText(hit.DataPointIndex));
				m_ChartControl.Cursor = m_Bar.Interactivity.GetCursor(hit.DataPointIndex);
			}
			else
			{
				m_ToolTip.SetToolTip(m_ChartControl, null);
				m_ChartControl.Cursor = Cursors.Default;
			}
		}
	}
}
