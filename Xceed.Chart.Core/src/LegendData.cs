/*
 * Holds the settings and item list for a chart legend's data area, arranges the items into a grid
 * of rows and columns chosen by the expand mode, and draws the grid lines on either a GL device or
 * a GDI device. Scale2DObjectProperties turns the size settings into even pixel values for the
 * current device scale and stores them in the non-serialized scaled fields. GetDynamicRowCount and
 * GetDynamicColCount give the grid size, and GetRowCol maps a row and column to an item index, so
 * all three must agree on the same fill order. Render and Render2D let each item draw itself first
 * and then draw the grid on top. The grid code reads the inherited item rectangle m_rcItem and the
 * owning Legend in m_Legend, so UpdateBackpointers must have run before any rendering.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Microsoft.VisualC;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.UIControls;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
    [Serializable, EditorAttribute(typeof(ObjectEditor), typeof(UITypeEditor)), ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public partial class LegendData : LegendComponent
    {
        // class properties vars
        protected LegendExpandMode m_nExpandMode;
        /// <summary>
        /// Unscaled sizes in logical units; Scale2DObjectProperties derives the m_nScaled* values
        /// that are used at draw time.
        /// </summary>
        protected int m_nMarkSize;
        /// <summary>
        /// Row limit, used only when the expand mode is RowsFixed; the RowCount setter keeps it at
        /// 1 or more so the divisions below never see zero through the property.
        /// </summary>
        protected int m_nRowCount;
        /// <summary>
        /// Column limit, used only when the expand mode is ColsFixed; kept at 1 or more by the
        /// ColCount setter.
        /// </summary>
        protected int m_nColCount;
        protected int m_nInflateCellWidth;
        protected int m_nInflateCellHeight;
        protected int m_nTextOffset;
        protected ChartText m_TextProps = null;
        /// <summary>
        /// Items in the order they are placed into the grid; GetRowCol indexes into this list.
        /// </summary>
        internal LegendDataItemCollection m_Items;
        protected LineProperties m_HorizontalLinesProps;
        protected LineProperties m_VerticalLinesProps;
        protected LineProperties m_OutlineHorizontalLinesProps;
        protected LineProperties m_OutlineVerticalLinesProps;
        // scaled member vars
        [NonSerialized]
        public int m_nScaledInflateCellWidth;
        /// <summary>
        /// Device-dependent results of Scale2DObjectProperties, rounded to even numbers and
        /// recomputed for each device, which is why they are not serialized.
        /// </summary>
        [NonSerialized]
        public int m_nScaledInflateCellHeight;
        [NonSerialized]
        public int m_nScaledMarkSize;
        [NonSerialized]
        public int m_nScaledTextOffset;
        // temps vars
        [NonSerialized]
        protected Legend m_Legend;

        // public properties
        [DefaultValueAttribute(LegendExpandMode.RowsOnly), DescriptionAttribute("The expand strategy of the legend."), CategoryAttribute("General")]
        public LegendExpandMode ExpandMode
        {
            get
            {
                return m_nExpandMode;
            }
            set
            {
                m_nExpandMode = value;
            }
        }

        [DefaultValueAttribute(10), DescriptionAttribute("The maximum number of rows when ExpandMode is LegendExpandMode.RowsFixed."), CategoryAttribute("General")]
        public int RowCount
        {
            get
            {
                return m_nRowCount;
            }
            set
            {
                // Values below 1 are dropped without error and the old value stays, which keeps
                // the modulo and division in GetDynamicColCount and GetDynamicRowCount away from
                // zero.
                if (value >= 1)
                    m_nRowCount = value;
            }
        }
        [DefaultValueAttribute(10), DescriptionAttribute("The maximum number of columns when ExpandMode is LegendExpandMode.ColsFixed."), CategoryAttribute("General")]
        public int ColCount
        {
            get
            {
                return m_nColCount;
            }
            set
            {
                if (value >= 1)
                    m_nColCount = value;
            }
        }
        [DefaultValueAttribute(4), DescriptionAttribute("An additional width inflate for each legend item."), CategoryAttribute("General")]
        public int InflateCellWidth
        {
            get
            {
                return m_nInflateCellWidth;
            }
            set
            {
                m_nInflateCellWidth = value;
            }
        }

        [DefaultValueAttribute(4), DescriptionAttribute("An additional height inflate for each legend item."), CategoryAttribute("General")]
        public int InflateCellHeight
        {
            get
            {
                return m_nInflateCellHeight;
            }
            set
            {
                m_nInflateCellHeight = value;
            }
        }
        [DefaultValueAttribute(7), DescriptionAttribute("The size of the legend items mark."), CategoryAttribute("General")]
        public int MarkSize
        {
            get
            {
                return m_nMarkSize;
            }
            set
            {
                m_nMarkSize = value;
            }
        }
        [DefaultValueAttribute(4), DescriptionAttribute("The offset of the legend item texts from the legend item marks."), CategoryAttribute("General")]
        public int TextOffset
        {
            get
            {
                return m_nTextOffset;
            }
            set
            {
                m_nTextOffset = value;
            }
        }
        [DescriptionAttribute("The data contained in the legend when legend mode is LegendMode.Manual"), CategoryAttribute("General")]
        public LegendDataItemCollection Items
        {
            get
            {
                return m_Items;
            }
            set
            {
                m_Items = value;
                // The new collection is bound to this object's current parent right away, so its
                // items get the same back pointers the old collection had.
                m_Items.UpdateBackpointers(m_Parent);
            }
        }

        [DescriptionAttribute("The text properties of the legend data item texts."), CategoryAttribute("General")]
        public ChartText TextProps
        {
            get
            {
                return m_TextProps;
            }
            set
            {
                m_TextProps = value;
            }
        }


        [DescriptionAttribute("The line properties used to draw the horizontal legend grid lines."), CategoryAttribute("General")]
        public LineProperties HorizontalLinesProps
        {
            get
            {
                return m_HorizontalLinesProps;
            }
            set
            {
                m_HorizontalLinesProps = value;
            }
        }


        [DescriptionAttribute("The line properties used to draw the vertical legend grid lines."), CategoryAttribute("General")]
        public LineProperties VerticalLinesProps
        {
            get
            {
                return m_VerticalLinesProps;
            }
            set
            {
                m_VerticalLinesProps = value;
            }
        }


        [DescriptionAttribute("The line properties used to draw the outer horizontal legend grid lines."), CategoryAttribute("General")]
        public LineProperties OutlineHorizontalLinesProps
        {
            get
            {
                return m_OutlineHorizontalLinesProps;
            }
            set
            {
                m_OutlineHorizontalLinesProps = value;
            }
        }


        [DescriptionAttribute("The line properties used to draw the outer vertical legend grid lines."), CategoryAttribute("General")]
        public LineProperties OutlineVerticalLinesProps
        {
            get
            {
                return m_OutlineVerticalLinesProps;
            }
            set
            {
                m_OutlineVerticalLinesProps = value;
            }
        }


        // constructor
        public LegendData()
        {
            // default internals
            m_nExpandMode = LegendExpandMode.RowsOnly;
            m_nMarkSize = 7;
            m_nRowCount = 10;
            m_nColCount = 10;
            m_nTextOffset = 4;
            m_TextProps = new ChartText();
            // Item texts start out left-aligned with no backplane.
            m_TextProps.HorzAlign = HorzAlign.Left;
            m_TextProps.Backplane.Visible = false;
            m_nInflateCellWidth = 4;
            m_nInflateCellHeight = 4;
            m_Items = new LegendDataItemCollection();
            m_HorizontalLinesProps = new LineProperties();
            m_VerticalLinesProps = new LineProperties();
            m_OutlineHorizontalLinesProps = new LineProperties();
            m_OutlineVerticalLinesProps = new LineProperties();
        }
        // updates internal backpointers
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void UpdateBackpointers(IRebindableParent parent)
        {
            // m_Legend is derived from this parent, and the outer grid lines read LegendRectangle
            // from it, so this call must come before rendering.
            m_Parent = parent;
            // initialize my parent pointers
            m_Legend = ((Legend)(m_Parent.ConvertTo(typeof(Legend))));
            // replicate code
            ReflectorReplicator repbckUpdater = new ReflectorReplicator();
            // After this object's own pointers are set, the replicator passes the parent on to the
            // nested objects.
            repbckUpdater.UpdateBackpointers(this, m_Parent);
        }

        // clears internal backpointers
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ClearBackpointers()
        {
            // clear my parent pointers
            m_Parent = null;
            m_Legend = null;
            // replicate code
            ReflectorReplicator repbckCleaner = new ReflectorReplicator();
            // Both pointers are nulled first, and then the nested objects are cleared the same way
            // they were bound.
            repbckCleaner.ClearBackpointers(this);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override void Scale2DObjectProperties(GraphicsDeviceBase device)
        {
            // Each size is rounded to the nearest integer and then truncated to an even number;
            // for example, with a scale of 1.5 a mark size of 7 gives 10.5 + 0.5 = 11, then 11 / 2
            // = 5, then 5 * 2 = 10, and an inflate of 4 gives 6.5, which becomes 6.
            int nEvenStep = 2;
            m_nScaledInflateCellWidth = ((int)(m_nInflateCellWidth * device.m_fScale2DObjects + 0.5f) / nEvenStep) * nEvenStep;
            m_nScaledInflateCellHeight = ((int)(m_nInflateCellHeight * device.m_fScale2DObjects + 0.5f) / nEvenStep) * nEvenStep;
            m_nScaledTextOffset = ((int)(m_nTextOffset * device.m_fScale2DObjects + 0.5f) / nEvenStep) * nEvenStep;
            m_nScaledMarkSize = ((int)(m_nMarkSize * device.m_fScale2DObjects + 0.5f) / nEvenStep) * nEvenStep;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal int GetDynamicColCount()
        {
            // Column count for each expand mode. RowsOnly stacks everything in one column and
            // ColsOnly puts everything in one row. RowsFixed fills columns of m_nRowCount items,
            // so 23 items with 10 rows take ceil(23 / 10) = 3 columns. ColsFixed caps the count at
            // m_nColCount. With no items, ColsOnly and both fixed modes return 0, and an unknown
            // mode also gives 0.
            switch (m_nExpandMode)
            {
                case (LegendExpandMode.RowsOnly):
                    {
                        return 1;
                    }
                case (LegendExpandMode.ColsOnly):
                    {
                        return this.m_Items.Count;
                    }
                case (LegendExpandMode.RowsFixed):
                    {
                        // Integer ceiling: a partly filled last column still counts, so 20 items
                        // in 10 rows give 2 columns, but 21 give 3.
                        if (this.m_Items.Count % this.m_nRowCount == 0)
                            return (this.m_Items.Count / this.m_nRowCount);
                        else
                            return (this.m_Items.Count / this.m_nRowCount) + 1;
                    }
                case (LegendExpandMode.ColsFixed):
                    {
                        if (this.m_Items.Count > this.m_nColCount)
                            return this.m_nColCount;
                        else
                            return this.m_Items.Count;
                    }
            }
            return 0;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal int GetDynamicRowCount()
        {
            // Row count that mirrors GetDynamicColCount. For example, ColsFixed with 23 items and
            // 10 columns gives ceil(23 / 10) = 3 rows, and RowsFixed caps the count at
            // m_nRowCount. RowsOnly with no items returns 0 rows even though the column count is
            // 1.
            switch (m_nExpandMode)
            {
                case (LegendExpandMode.RowsOnly):
                    {
                        return this.m_Items.Count;
                    }
                case (LegendExpandMode.ColsOnly):
                    {
                        return 1;
                    }
                case (LegendExpandMode.RowsFixed):
                    {
                        if (this.m_Items.Count > this.m_nRowCount)
                            return this.m_nRowCount;
                        else
                            return this.m_Items.Count;
                    }
                case (LegendExpandMode.ColsFixed):
                    {
                        if (this.m_Items.Count % this.m_nColCount == 0)
                            return this.m_Items.Count / this.m_nColCount;
                        else
                            return (this.m_Items.Count / this.m_nColCount) + 1;
                    }
            }
            return 0;
        } 
        public LegendDataItem GetRowCol(int row, int col)
        {
            int nLegendDataItemIndex = 0;
            // Turns a grid cell into a list index using the fill order the count methods assume.
            // RowsFixed fills down each column first, so with 10 rows the cell at row 2, column 2
            // is item 22. ColsFixed fills across each row first, so with 10 columns the cell at
            // row 2, column 2 is also item 22. An unknown mode leaves the index at 0.
            switch (this.m_nExpandMode)
            {
                case (LegendExpandMode.RowsOnly):
                    {
                        nLegendDataItemIndex = row;
                        break;
                    }
                case (LegendExpandMode.ColsOnly):
                    {
                        nLegendDataItemIndex = col;
                        break;
                    }
                case (LegendExpandMode.RowsFixed):
                    {
                        nLegendDataItemIndex = (col * m_nRowCount) + row;
                        break;
                    }
                case (LegendExpandMode.ColsFixed):
                    {
                        nLegendDataItemIndex = (row * m_nColCount) + col;
                        break;
                    }
            }
            // The last column or row can be only partly filled. With 23 items in RowsFixed mode
            // and 10 rows, the cell at row 3, column 2 maps to index 23 and returns null, so
            // callers must check for null.
            if (nLegendDataItemIndex >= m_Items.Count)
                return null;
            return (LegendDataItem)m_Items[nLegendDataItemIndex];
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override void Render(GLDevice device, Legend legend)
        {
            // Items draw first, then the grid is drawn over them.
            foreach (LegendDataItem item in this.m_Items)
                item.Render(device, this);
            // The legend's own interactivity becomes the device's event sink before the grid lines
            // are drawn.
            device.SetEventSink(legend.m_Interactivity, 0);
            this.RenderDataGrid(device);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override void Render2D(GraphicsDeviceGDI device, Legend legend)
        {
            foreach (LegendDataItem item in this.m_Items)
                item.Render2D(device, this);
            device.SetEventSink(legend.m_Interactivity, 0);
            this.RenderDataGrid2D(device);
        }
        protected void DrawHorizontalLines(GLDevice device)
        {
            // When the line settings report that they can't render, nothing is drawn and no line
            // properties are activated.
            if (!((LinePropertiesBase)m_HorizontalLinesProps).CanRender())
                return;
            GLLine line = device.Line;
            LegendDataItem ldi;
            // Starts at the top of the item area. Each row boundary lies below the tallest item in
            // the row above it.
            float y = m_rcItem.Top;
            device.ActivateLineProperties((LinePropertiesBase)m_HorizontalLinesProps);
            // Every separator spans the full width of the item area. Only y changes inside the
            // loop.
            line.v1.x = m_rcItem.Left + 1;
            line.v2.x = m_rcItem.Right;
            line.v1.z = 0f;
            line.v2.z = 0f;
            // A grid with n rows needs n - 1 inner lines. With 0 or 1 rows, the loop body never
            // runs.
            for (int i = 0; i < this.GetDynamicRowCount() - 1; ++i)
            {
                float max = 0;
                for (int j = 0; j < this.GetDynamicColCount(); ++j)
                {
                    ldi = this.GetRowCol(i, j);
                    // Empty cells in a partly filled row or column give null and add nothing to
                    // the height. For example, rows whose tallest items are 12 and 15 put lines at
                    // Top + 12 and Top + 27.
                    if (ldi != null)
                        if (ldi.ItemRectangle.Height > max)
                            max = ldi.ItemRectangle.Height;
                }
                y += max;
                line.v1.y = y;
                line.v2.y = y;
                line.RenderBorderSinglePass();
            }
        }
        protected void DrawVerticalLines(GLDevice device)
        {
            if (!((LinePropertiesBase)m_VerticalLinesProps).CanRender())
                return;
            GLLine line = device.Line;
            device.ActivateLineProperties((LinePropertiesBase)m_VerticalLinesProps);
            LegendDataItem ldi;
            // Same method as the horizontal separators, but across columns: x moves right by the
            // widest item in each column, and each line runs from the top to the bottom of the
            // item area.
            float x = m_rcItem.Left;
            line.v1.y = m_rcItem.Top;
            line.v2.y = m_rcItem.Bottom;
            line.v1.z = 0f;
            line.v2.z = 0f;
            for (int i = 0; i < this.GetDynamicColCount() - 1; ++i)
            {
                float max = 0;
                for (int j = 0; j < this.GetDynamicRowCount(); ++j)
                {
                    // GetRowCol takes the row first, so j, the row, comes before i, the column.
                    ldi = this.GetRowCol(j, i);
                    if (ldi != null)
                        if (ldi.ItemRectangle.Width > max)
                            max = ldi.ItemRectangle.Width;
                }
                x += max;
                line.v1.x = x;
                line.v2.x = x;
                line.RenderBorderSinglePass();
            }
        }
        /// <summary>
        /// Outer vertical lines sit on the legend rectangle's left and right edges but only span
        /// the item area vertically. On this GL path the line runs one unit past the item area's
        /// bottom.
        /// </summary>
        protected void DrawVerticalOuterLines(GLDevice device)
        {
            if (!((LinePropertiesBase)m_OutlineVerticalLinesProps).CanRender())
                return;
            GLLine line = device.Line;
            line.v1.y = m_rcItem.Top;
            line.v2.y = m_rcItem.Bottom + 1;
            line.v1.z = 0.0f;
            line.v2.z = 0.0f;
            device.ActivateLineProperties((LinePropertiesBase)m_OutlineVerticalLinesProps);
            // The same GLLine object is reused for both edges: only x changes before the second
            // draw.
            line.v1.x = m_Legend.LegendRectangle.Left;
            line.v2.x = m_Legend.LegendRectangle.Left;
            line.RenderBorderSinglePass();
            line.v1.x = m_Legend.LegendRectangle.Right;
            line.v2.x = m_Legend.LegendRectangle.Right;
            line.RenderBorderSinglePass();
        }
        /// <summary>
        /// Outer horizontal lines sit on the item area's top and bottom but span the whole legend
        /// rectangle horizontally, starting one unit in from its left edge.
        /// </summary>
        protected void DrawHorizontalOuterLines(GLDevice device)
        {
            if (!((LinePropertiesBase)m_OutlineHorizontalLinesProps).CanRender())
                return;
            GLLine line = device.Line;
            line.v1.x = m_Legend.LegendRectangle.Left + 1;
            line.v2.x = m_Legend.LegendRectangle.Right;
            line.v1.z = 0f;
            line.v2.z = 0f;
            device.ActivateLineProperties((LinePropertiesBase)m_OutlineHorizontalLinesProps);
            line.v1.y = m_rcItem.Top;
            line.v2.y = m_rcItem.Top;
            line.RenderBorderSinglePass();
            line.v1.y = m_rcItem.Bottom;
            line.v2.y = m_rcItem.Bottom;
            line.RenderBorderSinglePass();
        }
        /// <summary>
        /// GDI version of DrawHorizontalLines with the same row-height accumulation. Here the
        /// device takes the line properties with an extra 0 argument, and the line has no z
        /// coordinate.
        /// </summary>
        protected void DrawHorizontalLines2D(GraphicsDeviceGDI device)
        {
            if (!((LinePropertiesBase)m_HorizontalLinesProps).CanRender())
                return;
            device.ActivateLineProperties((LinePropertiesBase)m_HorizontalLinesProps, 0);
            Line line = device.Line;
            LegendDataItem ldi;
            float y = m_rcItem.Top;
            line.v1.X = m_rcItem.Left + 1;
            line.v2.X = m_rcItem.Right;
            for (int i = 0; i < this.GetDynamicRowCount() - 1; ++i)
            {
                float max = 0;
                for (int j = 0; j < this.GetDynamicColCount(); ++j)
                {
                    ldi = this.GetRowCol(i, j);
                    if (ldi != null)
                        if (ldi.ItemRectangle.Height > max)
                            max = ldi.ItemRectangle.Height;
                }
                y += max;
                line.v1.Y = y;
                line.v2.Y = y;
                line.Render();
            }
        }
        /// <summary>
        /// GDI version of DrawVerticalLines. It adds the widest item of each column to x and draws
        /// one line fewer than the number of columns.
        /// </summary>
        protected void DrawVerticalLines2D(GraphicsDeviceGDI device)
        {
            if (!((LinePropertiesBase)m_VerticalLinesProps).CanRender())
                return;
            Line line = device.Line;
            device.ActivateLineProperties((LinePropertiesBase)m_VerticalLinesProps, 0);
            LegendDataItem ldi;
            float x = m_rcItem.Left;
            line.v1.Y = m_rcItem.Top;
            line.v2.Y = m_rcItem.Bottom;
            for (int i = 0; i < this.GetDynamicColCount() - 1; ++i)
            {
                float max = 0;
                for (int j = 0; j < this.GetDynamicRowCount(); ++j)
                {
                    ldi = this.GetRowCol(j, i);
                    if (ldi != null)
                        if (ldi.ItemRectangle.Width > max)
                            max = ldi.ItemRectangle.Width;
                }
                x += max;
                line.v1.X = x;
                line.v2.X = x;
                line.Render();
            }
        }
        /// <summary>
        /// GDI version of the outer vertical lines. Unlike the GL path, these end exactly at the
        /// item area's bottom.
        /// </summary>
        protected void DrawVerticalOuterLines2D(GraphicsDeviceGDI device)
        {
            if (!((LinePropertiesBase)m_OutlineVerticalLinesProps).CanRender())
                return;
            Line line = device.Line;
            line.v1.Y = m_rcItem.Top;
            line.v2.Y = m_rcItem.Bottom;
            device.ActivateLineProperties((LinePropertiesBase)m_OutlineVerticalLinesProps, 0);
            line.v1.X = m_Legend.LegendRectangle.Left;
            line.v2.X = m_Legend.LegendRectangle.Left;
            line.Render();
            line.v1.X = m_Legend.LegendRectangle.Right;
            line.v2.X = m_Legend.LegendRectangle.Right;
            line.Render();
        }
        /// <summary>
        /// GDI version of the outer horizontal lines, drawn at the item area's top and bottom and
        /// starting one unit in from the legend's left edge.
        /// </summary>
        protected void DrawHorizontalOuterLines2D(GraphicsDeviceGDI device)
        {
            if (!((LinePropertiesBase)m_OutlineHorizontalLinesProps).CanRender())
                return;
            Line line = device.Line;
            line.v1.X = m_Legend.LegendRectangle.Left + 1;
            line.v2.X = m_Legend.LegendRectangle.Right;
            device.ActivateLineProperties((LinePropertiesBase)m_OutlineHorizontalLinesProps, 0);
            line.v1.Y = m_rcItem.Top;
            line.v2.Y = m_rcItem.Top;
            line.Render();
            line.v1.Y = m_rcItem.Bottom;
            line.v2.Y = m_rcItem.Bottom;
            line.Render();
        }
        protected void RenderDataGrid2D(GraphicsDeviceGDI device)
        {
            // When the grid has no columns, nothing is drawn and the device's smoothing mode is
            // left untouched.
            if (this.GetDynamicColCount() == 0 && this.GetDynamicColCount() == 0)
                return;
            // Anti-aliasing is turned off so grid lines are drawn without smoothing, and the
            // caller's mode is restored afterwards so later drawing is not affected.
            SmoothingMode sm = device.SmoothingMode;
            device.SmoothingMode = SmoothingMode.None;
            // Outer horizontal lines are drawn first, then inner horizontal, inner vertical and
            // outer vertical lines, so lines drawn later cover earlier ones where they cross.
            this.DrawHorizontalOuterLines2D(device);
            this.DrawHorizontalLines2D(device);
            this.DrawVerticalLines2D(device);
            this.DrawVerticalOuterLines2D(device);
            device.SmoothingMode = sm;
        }
        protected void RenderDataGrid(GLDevice device)
        {
            // Same early exit as the GDI path when the grid has no columns.
            if (this.GetDynamicColCount() == 0 && this.GetDynamicColCount() == 0)
                return;
            // The four line groups are drawn between Activate2DLines and Deactivate2DLines in the
            // same order as on the GDI path, and Deactivate2DLines is called only when the early
            // exit was not taken.
            device.Activate2DLines(false);
            this.DrawHorizontalOuterLines(device);
            this.DrawHorizontalLines(device);
            this.DrawVerticalLines(device);
            this.DrawVerticalOuterLines(device);
            device.Deactivate2DLines();
        }
    }
}
