using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Collection of charts. 
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Serializable()]
	[Editor(typeof(ChartCollectionEditor), typeof(UITypeEditor))]
	public class ChartCollection: RebindableArrayList
	{ 
        
        // member data
        /// <summary>
        /// Index of the active chart.
        /// </summary>
        private int	
            m_nActiveChart;
		/// <summary>
		/// Constructor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)] 
        public ChartCollection() : base(typeof(Chart))
        {
            // The first chart starts active; the index is not checked against Count, so an empty
            // collection still reports chart 0 as active.
            m_nActiveChart = 0;
        }
		/// <summary>
		/// Allows to get/set currently selected chart.
		/// </summary>
        public int ActiveChart
        {
            // Any int is stored and returned as given; callers must check it against Count before
            // indexing.
            get { return(m_nActiveChart); }
            set { m_nActiveChart = value; }
        }

		/// <summary>
		/// Adds a new vertical chart to the collection.
		/// </summary>
		/// <returns>The new chart.</returns>
		public Chart Add()
		{
			Chart chart = new Chart(); 
			// The chart is added before its style is set, so the style is applied while the chart
			// already sits in this collection.
			base.Add(chart);
			chart.PredefinedChartStyle=PredefinedChartStyle.Vertical;
			return chart;
		}

		/// <summary>
		/// Returns the chart at the specified index.
		/// </summary>
		/// <param name="index">Index of the chart.</param>
		/// <returns>The chart at the index.</returns>
		public Chart GetAt(int index)
        {
            return(this[index]);
        }

		/// <summary>
		/// Gets or sets the chart at the specified index.
		/// </summary>
		new public Chart this[int index]
        {
            get
            {
                return((Chart)base[index]);
            }
            set
            {
                if (value == null)
                {
                    // Null is refused because the next step calls into the assigned chart to
                    // relink it to this collection.
                    throw new Exception("Cannot assign null values");
                }
                base[index] = value;
                // The new chart is relinked to this collection after it is stored; the replaced
                // chart keeps whatever parent link it had.
                value.UpdateBackpointers(this); // update parenthood
            }
        }
	}
}
