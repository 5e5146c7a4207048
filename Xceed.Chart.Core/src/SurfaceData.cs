using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A series that brings its own panel above the data grid of the chart grid control.
	/// </summary>
	public interface IDataUserControl
	{
		UserControl GetUserControl( DataSeriesGrid grid );
	}

	/// <summary>
	/// A vertex of a surface in model coordinates.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class SurfacePoint
	{
		public Vector m_vec;

		public SurfacePoint()
		{
			m_vec = new Vector();
		}
	}

	/// <summary>
	/// One row of a surface grid: the elevations (Y) of its cells and their X and Z positions.
	/// </summary>
	[Serializable]
	[EditorBrowsable( EditorBrowsableState.Never )]
	internal class SurfaceDataSeries
	{
		internal DataSeries m_ValuesY;
		internal DataSeries m_ValuesX;
		internal DataSeries m_ValuesZ;
		/// <summary>The row's index in the grid, its Z position until another is set.</summary>
		private int m_nRowIndex;

		public SurfaceDataSeries()
			: this( 0 )
		{
		}

		public SurfaceDataSeries( int nRowIndex )
		{
			m_nRowIndex = nRowIndex;
			m_ValuesY = new DataSeries( DataSeriesType.Double, "Y Values", DataSeriesMask.Values );
			m_ValuesX = new DataSeries( DataSeriesType.Double, "X Values", DataSeriesMask.XValues );
			m_ValuesZ = new DataSeries( DataSeriesType.Double, "Z Values", DataSeriesMask.ZValues );
		}

		/// <summary>
		/// Cuts the row to the given number of cells or extends it; a new cell has elevation 0,
		/// its column index as X position and the row index as Z position.
		/// </summary>
		public void SetSize( int nSize )
		{
			Cut( m_ValuesY, nSize );
			Cut( m_ValuesX, nSize );
			Cut( m_ValuesZ, nSize );

			for ( int i = m_ValuesY.Count; i < nSize; i++ )
				m_ValuesY.Add( 0.0 );
			for ( int i = m_ValuesX.Count; i < nSize; i++ )
				m_ValuesX.Add( (double)i );
			for ( int i = m_ValuesZ.Count; i < nSize; i++ )
				m_ValuesZ.Add( (double)m_nRowIndex );
		}

		private static void Cut( DataSeries ds, int nSize )
		{
			if ( ds.Count > nSize )
				ds.RemoveRange( nSize, ds.Count - nSize );
		}
	}

	/// <summary>
	/// The interactivity of a surface series.
	/// </summary>
	[Serializable]
	public class SurfaceSeriesInteractivity : SeriesInteractivity
	{
		[EditorBrowsable( EditorBrowsableState.Never )]
		public SurfaceSeriesInteractivity()
		{
		}
	}

	/// <summary>
	/// The panel a surface series shows above the data grid: it reloads the grid from the
	/// surface and writes the grid back to it.
	/// </summary>
	[ToolboxItem( false )]
	internal class SurfaceDataUserControl : UserControl
	{
		private DataSeriesGrid m_Grid;
		private SurfaceSeriesBase m_Series;

		public SurfaceDataUserControl( DataSeriesGrid grid, SurfaceSeriesBase series )
		{
			m_Grid = grid;
			m_Series = series;

			Label label = new Label();
			label.Text = "Surface data: one row of elevations, X and Z positions per grid row";
			label.Dock = DockStyle.Fill;

			Button reload = new Button();
			reload.Text = "Reload";
			reload.Dock = DockStyle.Right;
			reload.Click += new EventHandler( OnReload );

			Button apply = new Button();
			apply.Text = "Apply";
			apply.Dock = DockStyle.Right;
			apply.Click += new EventHandler( OnApply );

			Controls.Add( label );
			Controls.Add( reload );
			Controls.Add( apply );
			Size = new Size( 300, 28 );
		}

		private void OnReload( object sender, EventArgs e )
		{
			m_Grid.UpdateFromSeries( m_Series );
		}

		private void OnApply( object sender, EventArgs e )
		{
			m_Grid.UpdateSeries( m_Series );
		}
	}
}
