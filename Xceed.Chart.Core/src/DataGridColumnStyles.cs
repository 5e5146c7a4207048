using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A data grid column of a double data series whose values are dates (OLE automation dates):
	/// the cells show and take the date in the column's format.
	/// </summary>
	[ToolboxItem( false )]
	public class DataGridDateTimeColumnStyle : DataGridTextBoxColumn
	{
		/// <summary>
		/// The format string carries the kind of date (date, time, both or custom).
		/// </summary>
		public DataGridDateTimeColumnStyle( DataGridDateTimeFormat dateTimeFormat, string sFormat, CultureInfo culture )
		{
			Format = sFormat;
			FormatInfo = ( culture != null ) ? culture : CultureInfo.CurrentCulture;
		}

		protected override object GetColumnValueAtRow( CurrencyManager source, int rowNum )
		{
			object value = base.GetColumnValueAtRow( source, rowNum );
			if ( value is double )
				return DateTime.FromOADate( (double)value );
			return value;
		}

		protected override bool Commit( CurrencyManager dataSource, int rowNum )
		{
			DateTime date;
			if ( !DateTime.TryParse( TextBox.Text, FormatInfo, DateTimeStyles.None, out date ) )
			{
				Abort( rowNum );
				return false;
			}

			SetColumnValueAtRow( dataSource, rowNum, date.ToOADate() );
			EndEdit();
			return true;
		}
	}

	/// <summary>
	/// A data grid column whose cells are picked from a list of names; with bParseValues the
	/// chosen name is stored as the column's enum value, else as the name.
	/// </summary>
	[ToolboxItem( false )]
	public class DataGridComboBoxColumnStyle : DataGridTextBoxColumn
	{
		private ComboBox m_ComboBox;
		private bool m_bParseValues;

		public DataGridComboBoxColumnStyle( ArrayList values, bool bParseValues )
		{
			m_bParseValues = bParseValues;
			m_ComboBox = new ComboBox();
			m_ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			m_ComboBox.Items.AddRange( values.ToArray() );
			m_ComboBox.Visible = false;
		}

		protected override void Edit( CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible )
		{
			base.Edit( source, rowNum, bounds, readOnly, instantText, cellIsVisible );
			if ( readOnly || TextBox.Parent == null )
				return;

			m_ComboBox.Parent = TextBox.Parent;
			m_ComboBox.Bounds = bounds;
			m_ComboBox.SelectedItem = Convert.ToString( GetColumnValueAtRow( source, rowNum ) );
			m_ComboBox.Visible = cellIsVisible;
			m_ComboBox.BringToFront();
			m_ComboBox.Focus();
		}

		protected override bool Commit( CurrencyManager dataSource, int rowNum )
		{
			if ( !m_ComboBox.Visible )
				return base.Commit( dataSource, rowNum );

			m_ComboBox.Visible = false;
			string sName = (string)m_ComboBox.SelectedItem;
			if ( sName == null )
				return true;

			object value = sName;
			Type type = ( PropertyDescriptor != null ) ? PropertyDescriptor.PropertyType : null;
			if ( m_bParseValues && type != null && type.IsEnum )
				value = Enum.Parse( type, sName );

			SetColumnValueAtRow( dataSource, rowNum, value );
			EndEdit();
			return true;
		}

		protected override void Abort( int rowNum )
		{
			m_ComboBox.Visible = false;
			base.Abort( rowNum );
		}
	}
}
