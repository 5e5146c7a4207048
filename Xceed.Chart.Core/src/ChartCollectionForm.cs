/*
 * Adapts the generic collection editor form to charts. It adds a single toolbar button that makes
 * the selected chart the active one, supplies new vertical charts on Add and empty ChartCollection
 * instances on demand, and names and picks icons for items by their index. OnCollectionCopy
 * carries ActiveChart across, because it belongs to the collection rather than to any of its
 * items.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Editor form for the ChartCollection.
	/// </summary>
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	internal class ChartCollectionForm : CollectionForm
	{
		//----------------------------------------------------------------------------------------
		// CONTROLS
		//----------------------------------------------------------------------------------------
		internal ToolBarButton ActiveChartButton;
		public ChartCollectionForm(bool bTopLevel)
			:base("Chart Collection Editor",bTopLevel)
		{
            m_sAddButtonTooltip = "Add Chart";
            m_sDeleteButtonTooltip = "Delete Chart";
            
            // Create the toolbar button
        	ActiveChartButton = new ToolBarButton();
            ActiveChartButton.ImageIndex = (int)CollectionFormToolbarIcons.ActiveChart;
			ActiveChartButton.ToolTipText = "Set Active Chart";
		}
		protected override void AddCustomButtonsToToolbar()
		{
			// Set active state button
			ToolBar.Buttons.AddRange(new ToolBarButton[]{ActiveChartButton});
		}
		/// <summary>
		/// Returns 1 to match the single button added in AddCustomButtonsToToolbar.
		/// </summary>
		protected override int GetCustomButtonCount()
		{
            return 1;
		}
		protected override void OnCustomButtonClicked(object sender, ToolBarButtonClickEventArgs e)
		{
            // The active chart becomes the selected index. The view is rebuilt so the icons show
            // the new active chart, and the selection is then restored.
            if(e.Button==ActiveChartButton)
			{
				// Set active chart.
				((ChartCollection)m_Collection).ActiveChart = m_nSelObj;
				RebuildView();
				SelectObject(m_nSelObj);
			}
		}
		protected override object OnAddButtonClicked()
		{
			Chart chart;
			
			// Create a chart and assign its members
			chart = new Chart();
			// Uses the same vertical style that ChartCollection.Add applies.
			chart.PredefinedChartStyle = PredefinedChartStyle.Vertical;
			
			return chart;
		}
		protected override object  CreateCollection()
		{
			return new ChartCollection();
		}
		protected override string GetObjectName(object obj,int index)
		{
			// Names come only from position, for example "Chart - 0".
			return "Chart - "+index.ToString();
		}
		protected override int GetImageIndex(object obj,int index)
		{
			// With ActiveChart 2, item 2 gets the active icon and every other item gets the plain
			// chart icon.
			if(index==((ChartCollection)m_Collection).ActiveChart)
			{
				return (int)CollectionFormIcons.ActiveChart;
			}
			else
			{
				return (int)CollectionFormIcons.Chart;
			}
		}
        protected override void OnCollectionCopy(System.Collections.ArrayList colTarget, System.Collections.ArrayList colSource)
        {
            ((ChartCollection)colTarget).ActiveChart=((ChartCollection)colSource).ActiveChart;	
        }
    }
}
