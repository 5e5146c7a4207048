using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;

using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart
{
	/// <summary>
	/// The chart wizard of a control: a dialog that offers the series types and the predefined
	/// projections, shows the control's chart with the choice in a preview, and applies it to
	/// the control on OK.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class ChartWizard
	{
		ChartControl m_ChartControl;

		public ChartWizard( ChartControl chartControl )
		{
			m_ChartControl = chartControl;
		}

		public void ShowDialog()
		{
			using ( Form form = new Form() )
			{
				form.Text = "Chart Wizard";
				form.ClientSize = new Size( 560, 340 );

				ListBox types = new ListBox();
				types.SetBounds( 8, 8, 140, 180 );
				foreach ( SeriesType type in Enum.GetValues( typeof( SeriesType ) ) )
				{
					if ( CanCreate( type ) )
						types.Items.Add( type );
				}

				ComboBox projections = new ComboBox();
				projections.DropDownStyle = ComboBoxStyle.DropDownList;
				projections.SetBounds( 8, 196, 140, 21 );
				foreach ( PredefinedProjection projection in Enum.GetValues( typeof( PredefinedProjection ) ) )
					projections.Items.Add( projection );

				// The preview is a copy of the control: it is licensed through it.
				ChartControl preview = new ChartControl( false );
				preview.SetBounds( 156, 8, 396, 290 );
				MemoryStream state = new MemoryStream();
				m_ChartControl.State.SaveToStream( state );

				EventHandler update = delegate( object sender, EventArgs e )
				{
					if ( types.SelectedItem == null || projections.SelectedItem == null )
						return;
					state.Position = 0;
					preview.State.LoadFromStream( state );
					Apply( preview, ( SeriesType )types.SelectedItem, ( PredefinedProjection )projections.SelectedItem );
				};
				types.SelectedIndexChanged += update;
				projections.SelectedIndexChanged += update;

				Button ok = new Button();
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				ok.SetBounds( 396, 308, 75, 24 );
				Button cancel = new Button();
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				cancel.SetBounds( 477, 308, 75, 24 );

				form.Controls.AddRange( new Control[] { types, projections, preview, ok, cancel } );
				form.AcceptButton = ok;
				form.CancelButton = cancel;

				if ( types.Items.Count > 0 )
					types.SelectedIndex = 0;
				projections.SelectedIndex = 0;

				if ( form.ShowDialog() == DialogResult.OK && types.SelectedItem != null )
					Apply( m_ChartControl, ( SeriesType )types.SelectedItem, ( PredefinedProjection )projections.SelectedItem );
			}
		}

		static bool CanCreate( SeriesType type )
		{
			try
			{
				new SeriesCollection().Add( type );
				return true;
			}
			catch ( ArgumentException )
			{
				return false;
			}
		}

		/// <summary>
		/// Makes every series of the control's active chart a series of the given type that keeps
		/// its name, values and labels, and sets the chart's projection. A chart without series gets
		/// one with a few sample values.
		/// </summary>
		internal static void Apply( ChartControl control, SeriesType type, PredefinedProjection projection )
		{
			if ( control.Charts.Count == 0 )
				return;
			int nActive = control.Charts.ActiveChart;
			Xceed.Chart.Core.Chart chart = control.Charts[ nActive >= 0 && nActive < control.Charts.Count ? nActive : 0 ];

			ArrayList oldSeries = new ArrayList( chart.Series );
			chart.Series.Clear();

			foreach ( SeriesBase old in oldSeries )
			{
				SeriesBase series = chart.Series.Add( type );
				series.Name = old.Name;
				if ( series is Series && old is Series )
				{
					( ( Series )series ).Values = ( ( Series )old ).Values;
					( ( Series )series ).Labels = ( ( Series )old ).Labels;
				}
			}

			if ( oldSeries.Count == 0 && chart.Series.Add( type ) is Series )
			{
				Series series = ( Series )chart.Series[ 0 ];
				foreach ( double dValue in new double[] { 10, 25, 15, 30, 20 } )
					series.Values.Add( dValue );
			}

			chart.View.SetPredefinedProjection( projection );
			control.Refresh();
		}
	}

	/// <summary>
	/// Opens the chart wizard from the property browser.
	/// </summary>
	public class WizardEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			ChartWizard wizard = value as ChartWizard;
			if ( wizard != null )
				wizard.ShowDialog();
			return value;
		}
	}
}
