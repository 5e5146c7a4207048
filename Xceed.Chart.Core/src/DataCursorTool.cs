using System;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Follows the mouse while its drag button is held down over the chart: the point is mapped to
	/// the values of the tool's horizontal and vertical axes, which ValueChanged reports.
	/// </summary>
	[Serializable]
	public class DataCursorTool : ChartMouseTool
	{
		[NonSerialized]
		private double m_dHorizontalValue;
		[NonSerialized]
		private double m_dVerticalValue;

		/// <summary>
		/// Raised each time the cursor moves to another point.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler ValueChanged;

		public double HorizontalValue
		{
			get { return m_dHorizontalValue; }
		}

		public double VerticalValue
		{
			get { return m_dVerticalValue; }
		}

		public override void OnBeginDrag( ref EventDescription eventDescription )
		{
			if( !this.Init( ref eventDescription ) )
				return;
			base.OnBeginDrag( ref eventDescription );
			OnDoDrag( ref eventDescription );
		}

		public override void OnDoDrag( ref EventDescription eventDescription )
		{
			Vector point = new Vector();
			if( !this.MapViewPointToModelPlane( ref eventDescription, ref point ) )
				return;
			this.MapPointToAxisValues( ref point, ref m_dHorizontalValue, ref m_dVerticalValue );
			if( ValueChanged != null )
				ValueChanged( this, EventArgs.Empty );
		}
	}
}
