/*
 * Shows a fixed-size dialog that edits a PrintManager's settings. The constructor lays out the
 * fields, loads them from the print manager and fills the printer list; choosing a printer refills
 * the paper size and source lists for it. Preview and Print both first copy every field back
 * through ApplySettings, so the print manager holds the dialog's choices before it renders or
 * prints.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Xceed.Chart
{
	/// <summary>
	/// The print manager's dialog: printer, copies, orientation, paper and colour choices are
	/// written back to the print manager, which then previews or prints the chart.
	/// </summary>
	public class PrintManagerDialog : Form
	{
		PrintManager m_PrintManager;
		ChartControl m_ChartControl;

		ComboBox m_Printers = new ComboBox();
		ComboBox m_PaperSizes = new ComboBox();
		ComboBox m_PaperSources = new ComboBox();
		NumericUpDown m_Copies = new NumericUpDown();
		CheckBox m_Landscape = new CheckBox();
		CheckBox m_GrayScale = new CheckBox();
		CheckBox m_BackgroundFrame = new CheckBox();

		public PrintManagerDialog( PrintManager printManager, ChartControl chartControl )
		{
			m_PrintManager = printManager;
			m_ChartControl = chartControl;

			Text = "Print";
			ClientSize = new Size( 320, 250 );
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;

			// Rows are 28 pixels apart; AddRow puts each label at the left and its field at x 100.
			AddRow( "Printer:", m_Printers, 8 );
			AddRow( "Paper size:", m_PaperSizes, 36 );
			AddRow( "Paper source:", m_PaperSources, 64 );
			AddRow( "Copies:", m_Copies, 92 );
			m_Landscape.Text = "Landscape";
			AddRow( "", m_Landscape, 120 );
			m_GrayScale.Text = "Gray scale";
			AddRow( "", m_GrayScale, 144 );
			m_BackgroundFrame.Text = "Background frame";
			AddRow( "", m_BackgroundFrame, 168 );

			AddButton( "Preview", 8, new EventHandler( OnPreview ) );
			AddButton( "Print", 88, new EventHandler( OnPrint ) );
			// Close has no handler: its DialogResult of Cancel closes the form when it is shown
			// with ShowDialog, and as CancelButton it also answers the Esc key.
			CancelButton = AddButton( "Close", 238, null );

			m_Printers.DropDownStyle = m_PaperSizes.DropDownStyle = m_PaperSources.DropDownStyle = ComboBoxStyle.DropDownList;
			m_Copies.Minimum = 1;
			// The range is set before Value, and a stored copy count below 1 is raised to 1, since
			// a Value outside Minimum and Maximum would throw; the short maximum also keeps the
			// cast back to short in ApplySettings from overflowing.
			m_Copies.Maximum = short.MaxValue;
			m_Copies.Value = Math.Max( ( short )1, printManager.Copies );
			m_Landscape.Checked = printManager.Landscape;
			m_GrayScale.Checked = printManager.PrintGrayScale;
			m_BackgroundFrame.Checked = printManager.PrintBackgroundFrame;

			ArrayList printers = new ArrayList();
			int nPrinter = printManager.EnumerateInstalledPrinters( printers );
			m_Printers.Items.AddRange( printers.ToArray() );
			// The handler is attached before SelectedIndex is set, so selecting the current
			// printer fills the paper lists; when EnumerateInstalledPrinters returns a negative
			// index they stay empty until the user picks a printer.
			m_Printers.SelectedIndexChanged += new EventHandler( OnPrinterChanged );
			if ( nPrinter >= 0 )
				m_Printers.SelectedIndex = nPrinter;
		}

		void AddRow( string sLabel, Control control, int nTop )
		{
			Label label = new Label();
			label.Text = sLabel;
			// The label sits 3 pixels lower than its field so its text lines up with the field's
			// text.
			label.SetBounds( 8, nTop + 3, 90, 20 );
			control.SetBounds( 100, nTop, 212, 21 );
			Controls.Add( label );
			Controls.Add( control );
		}

		Button AddButton( string sText, int nLeft, EventHandler handler )
		{
			Button button = new Button();
			button.Text = sText;
			button.SetBounds( nLeft, 218, 75, 24 );
			if ( handler != null )
				button.Click += handler;
			else
				button.DialogResult = DialogResult.Cancel;
			Controls.Add( button );
			return button;
		}

		/// <summary>
		/// Lists the paper sizes and sources of the chosen printer, with the print manager's
		/// choice, else the printer's default, selected.
		/// </summary>
		void OnPrinterChanged( object sender, EventArgs e )
		{
			ArrayList names = new ArrayList();
			PaperSize paperSize = m_PrintManager.EnumeratePaperSizes( m_Printers.SelectedIndex, names );
			// An empty stored PaperSize falls back to the printer's default paper name; a name
			// missing from the list gives IndexOf -1, so nothing is selected.
			Fill( m_PaperSizes, names, m_PrintManager.PaperSize.Length != 0 ? m_PrintManager.PaperSize : paperSize.PaperName );

			PaperSource paperSource = m_PrintManager.EnumeratePaperSources( m_Printers.SelectedIndex, names );
			Fill( m_PaperSources, names, m_PrintManager.PaperSource.Length != 0 ? m_PrintManager.PaperSource : paperSource.SourceName );
		}

		static void Fill( ComboBox combo, ArrayList names, string sSelected )
		{
			combo.Items.Clear();
			combo.Items.AddRange( names.ToArray() );
			combo.SelectedIndex = names.IndexOf( sSelected );
		}

		/// <summary>
		/// Writes the choices to the print manager.
		/// </summary>
		void ApplySettings()
		{
			// A list with nothing selected leaves the print manager's value unchanged.
			if ( m_Printers.SelectedItem != null )
				m_PrintManager.PrinterName = ( string )m_Printers.SelectedItem;
			if ( m_PaperSizes.SelectedItem != null )
				m_PrintManager.PaperSize = ( string )m_PaperSizes.SelectedItem;
			if ( m_PaperSources.SelectedItem != null )
				m_PrintManager.PaperSource = ( string )m_PaperSources.SelectedItem;
			m_PrintManager.Copies = ( short )m_Copies.Value;
			m_PrintManager.Landscape = m_Landscape.Checked;
			m_PrintManager.PrintGrayScale = m_GrayScale.Checked;
			m_PrintManager.PrintBackgroundFrame = m_BackgroundFrame.Checked;
		}

		void OnPreview( object sender, EventArgs e )
		{
			ApplySettings();
			using ( PrintDocument printDocument = m_PrintManager.GetPrintDocument() )
			using ( PrintPreviewDialog preview = new PrintPreviewDialog() )
			{
				// The chart image is refreshed for this document before its pages are hooked to
				// OnPrintPage and previewed; the document and the preview dialog are both disposed
				// when the preview closes.
				m_PrintManager.UpdateChartImage( printDocument );
				printDocument.PrintPage += new PrintPageEventHandler( m_PrintManager.OnPrintPage );
				preview.Document = printDocument;
				preview.ShowDialog( this );
			}
		}

		void OnPrint( object sender, EventArgs e )
		{
			ApplySettings();
			m_PrintManager.Print();
			// Print closes the dialog after printing, while Preview leaves it open.
			Close();
		}
	}
}
