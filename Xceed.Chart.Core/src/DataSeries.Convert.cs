using System;
using System.Drawing;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	public partial class DataSeries
	{
		/// <summary>
		/// Converts a value that IsCompatibleType accepts into the type the series holds: numbers
		/// and numeric strings to double, anything to its string, numbers and strings to bool, and
		/// colours (or colour names and ARGB integers) to fill effects and line properties. DBNull
		/// stays DBNull: it marks an empty data point.
		/// </summary>
		internal object GetCompatibleObject( object value )
		{
			if ( value == DBNull.Value )
				return value;

			switch ( m_DataSeriesType )
			{
				case DataSeriesType.Double:
					return CommonFunctions.ToDouble( value );

				case DataSeriesType.String:
					return Convert.ToString( value );

				case DataSeriesType.Bool:
					return Convert.ToBoolean( value );

				case DataSeriesType.FillEffect:
					if ( value is FillEffect )
						return value;
					return new FillEffect( ToColor( value ) );

				case DataSeriesType.LineProperties:
					if ( value is LineProperties )
						return value;
					return new LineProperties( 1, ToColor( value ) );

				case DataSeriesType.CursorType:
					if ( value is CursorType )
						return value;
					return Enum.ToObject( typeof( CursorType ), Convert.ToInt32( value ) );

				default:
					return value;
			}
		}

		private static Color ToColor( object value )
		{
			if ( value is Color )
				return (Color)value;
			if ( value is string )
				return ColorTranslator.FromHtml( (string)value );
			return Color.FromArgb( Convert.ToInt32( value ) );
		}
	}
}
