/*
 * Moves the legend between predefined places. The combo lists PredefinedLegendStyle names, and
 * each selection casts the index to that enum, applies it with SetPredefinedLegendStyle and
 * redraws. Load adds four labelled bars, makes the backplane visible and selects Right, which
 * applies the starting style through the same handler.
 */
using System;
using System.Drawing;
using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Samples.Explorer.Legend
{
	/// <summary>
	/// The legend placed by one of its predefined styles, chosen in a combo box.
	/// </summary>
	public class LegendPositioningUC : ExampleBaseUC
	{
		private System.Windows.Forms.Label StyleLabel;
		private System.Windows.Forms.ComboBox StyleCombo;

		public LegendPositioningUC()
		{
			StyleLabel = new System.Windows.Forms.Label();
			StyleLabel.Location = new Point(9, 9);
			StyleLabel.Size = new Size(162, 16);
			StyleLabel.Text = "Predefined Legend Style:";

			StyleCombo = new System.Windows.Forms.ComboBox();
			StyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			StyleCombo.Location = new Point(9, 27);
			StyleCombo.Size = new Size(162, 21);
			// The items follow the order of PredefinedLegendStyle, so the index is the style.
			StyleCombo.Items.AddRange(Enum.GetNames(typeof(PredefinedLegendStyle)));
			StyleCombo.SelectedIndexChanged += new EventHandler(this.StyleCombo_SelectedIndexChanged);

			this.Controls.Add(StyleLabel);
			this.Controls.Add(StyleCombo);
			this.Load += new EventHandler(this.LegendPositioningUC_Load);
		}

		internal override string GetDescription()
		{
			return "This example demonstrates the position and style of the legend.\r\n- \"Predefined Legend Style\" combo box: places the legend at the top, bottom, left, right or in a corner of the control, with its entries laid out in a row or a column to match.";
		}

		private void LegendPositioningUC_Load(object sender, EventArgs e)
		{
			m_ChartControl.Labels.AddHeader("Legend Position and Style");

			Xceed.Chart.Core.Chart chart = m_ChartControl.Charts[0];
			BarSeries bar = (BarSeries)chart.Series.Add(SeriesType.Bar);
			bar.DataLabels.Mode = DataLabelsMode.None;
			// DataPoints mode gives each bar, Apples through Pears, a legend entry of its own.
			bar.Legend.Mode = SeriesLegendMode.DataPoints;
			bar.Appearance.FillMode = AppearanceFillMode.Predefined;
			bar.Add(10, "Apples");
			bar.Add(20, "Oranges");
			bar.Add(30, "Bananas");
			bar.Add(25, "Pears");

			m_ChartControl.Legends[0].Backplane.Visible = true;
			// Setting SelectedIndex raises SelectedIndexChanged, so the starting style is applied
			// here, after the bars exist.
			StyleCombo.SelectedIndex = (int)PredefinedLegendStyle.Right;
		}

		private void StyleCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_ChartControl.Legends[0].SetPredefinedLegendStyle((PredefinedLegendStyle)StyleCombo.SelectedIndex);
			m_ChartControl.Refresh();
		}
	}
}
