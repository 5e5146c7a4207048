using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;

using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsGL;

namespace Xceed.Chart.Core
{
    /// <summary>
    /// This object is used to store the data to be rpresented using a surface.
    /// </summary>
    [Serializable()]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MeshSurfaceData : System.ICloneable
    {
        /// <summary>
        /// The X size is kept separately because the Z size is simply the number of rows in
        /// m_arrSeries.
        /// </summary>
        private int m_nSizeX;

        /// <summary>
        /// Each entry is one row along Z. It holds parallel Y, X and Z value series that are
        /// indexed by the X position.
        /// </summary>
        internal ArrayList m_arrSeries;

        /// <summary>
        /// Default constructor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public MeshSurfaceData()
        {
            m_nSizeX = 0;
            m_arrSeries = new ArrayList();
        }

        /// <summary>
        /// Clone implementation of Cloneable. Allows to replicate the surface data object.
        /// </summary>
        public object Clone()
        {
            ReflectorReplicator rep = new ReflectorReplicator();
            MeshSurfaceData Copy = (MeshSurfaceData)rep.Replicate(this);
            return Copy;
        }


        /// <summary>
        /// Sets the Y value at a specific location.
        /// </summary>
        /// <param name="indexX">Horizontal index</param>
        /// <param name="indexZ">Depth index</param>
        /// <param name="elevation">The value to assign</param>
        public void SetValueY(int indexX, int indexZ, object elevation)
        {
            // Rows are selected by indexZ and columns by indexX. Both must lie inside the current
            // grid size, or the list or series indexer throws.
            SurfaceDataSeries dataSeries = (SurfaceDataSeries)m_arrSeries[indexZ];
            dataSeries.m_ValuesY[indexX] = elevation;
        }

        /// <summary>
        /// Sets the X value at a specific location.
        /// </summary>
        /// <param name="indexX">Horizontal index</param>
        /// <param name="indexZ">Depth index</param>
        /// <param name="customXPos">The value to assign</param>
        public void SetValueX(int indexX, int indexZ, object customXPos)
        {
            SurfaceDataSeries dataSeries = (SurfaceDataSeries)m_arrSeries[indexZ];
            dataSeries.m_ValuesX[indexX] = customXPos;
        }

        /// <summary>
        /// Sets the Z value at a specific location.
        /// </summary>
        /// <param name="indexX">Horizontal index</param>
        /// <param name="indexZ">Depth index</param>
        /// <param name="customZPos">The value to assign</param>
        public void SetValueZ(int indexX, int indexZ, object customZPos)
        {
            SurfaceDataSeries dataSeries = (SurfaceDataSeries)m_arrSeries[indexZ];
            dataSeries.m_ValuesZ[indexX] = customZPos;
        }

        /// <summary>
        /// Sets the XYZ values at a specific location.
        /// </summary>
        /// <param name="indexX">Horizontal index</param>
        /// <param name="indexZ">Depth index</param>
        /// <param name="elevation">The Y value to assign</param>
        /// <param name="positionX">The X value to assign</param>
        /// <param name="positionZ">The Z value to assign</param>
        public void SetValue(int indexX, int indexZ, object elevation, object positionX, object positionZ)
        {
            // All three values are written into the same row at the same column, keeping that
            // cell's elevation and position together.
            SurfaceDataSeries dataSeries = (SurfaceDataSeries)m_arrSeries[indexZ];
            dataSeries.m_ValuesY[indexX] = elevation;
            dataSeries.m_ValuesX[indexX] = positionX;
            dataSeries.m_ValuesZ[indexX] = positionZ;
        }

        /// <summary>
        /// Gets the y value at a specific location.
        /// </summary>
        /// <param name="indexX">Horizontal index</param>
        /// <param name="indexZ">Depth index</param>
        /// <returns>The value at the specified location</returns>
        public object GetValueY(int indexX, int indexZ)
        {
            SurfaceDataSeries dataSeries = (SurfaceDataSeries)m_arrSeries[indexZ];
            return dataSeries.m_ValuesY[indexX];
        }

        /// <summary>
        /// Gets the x value at a specific location.
        /// </summary>
        /// <param name="indexX">Horizontal index</param>
        /// <param name="indexZ">Depth index</param>
        /// <returns>The value at the specified location</returns>
        public object GetValueX(int indexX, int indexZ)
        {
            SurfaceDataSeries dataSeries = (SurfaceDataSeries)m_arrSeries[indexZ];
            return dataSeries.m_ValuesX[indexX];
        }

        /// <summary>
        /// Gets the z value at a specific location.
        /// </summary>
        /// <param name="indexX">Horizontal index</param>
        /// <param name="indexZ">Depth index</param>
        /// <returns>The value at the specified location</returns>
        public object GetValueZ(int indexX, int indexZ)
        {
            SurfaceDataSeries dataSeries = (SurfaceDataSeries)m_arrSeries[indexZ];
            return dataSeries.m_ValuesZ[indexX];
        }

        /// <summary>
        /// Sets the size of the grid.
        /// </summary>
        /// <param name="sizeX">Grid size on axis X</param>
        /// <param name="sizeZ">Grid size on axis Z</param>
        public void SetGridSize(int sizeX, int sizeZ)
        {
            // Negative sizes are clamped to zero, so SetGridSize(-1, 5) gives a grid 0 wide with 5
            // rows.
            sizeX = Math.Max(0, sizeX);
            sizeZ = Math.Max(0, sizeZ);
            m_nSizeX = sizeX;
            if (sizeZ < m_arrSeries.Count)
            {
                // Shrinking Z drops trailing rows first, so only the surviving rows are resized.
                // For example, going from 5 rows to 3 removes rows 3 and 4.
                m_arrSeries.RemoveRange(sizeZ, m_arrSeries.Count - sizeZ);
                foreach (SurfaceDataSeries dataSeries in m_arrSeries)
                {
                    dataSeries.SetSize(sizeX);
                }
            }
            else
            {
                // New rows get consecutive indices that continue from the current count. Growing
                // from 2 to 4 rows adds rows with indices 2 and 3.
                int datasetIndex = m_arrSeries.Count;
                while (sizeZ > m_arrSeries.Count)
                {
                    m_arrSeries.Add(new SurfaceDataSeries(datasetIndex));
                    datasetIndex++;
                }

                // Every row, old or new, is resized to sizeX, so all rows share one width after
                // the call.
                foreach (SurfaceDataSeries seriesData in m_arrSeries)
                {
                    seriesData.SetSize(sizeX);
                }
            }
        }

        /// <summary>
        /// Gets the grid size on axis X.
        /// </summary>
        public int GridSizeX
        {
            get
            {
                return m_nSizeX;
            }
        }

        /// <summary>
        /// Gets the grid size on axis Z.
        /// </summary>
        public int GridSizeZ
        {
            get
            {
                return m_arrSeries.Count;
            }
        }

        /// <summary>
        /// Deletes the grid.
        /// </summary>
        public void Clear()
        {
            m_nSizeX = 0;
            m_arrSeries.Clear();
        }

        internal bool HasNoSegments()
        {
            // A surface needs at least 2 points on each axis to form a cell. A 1 by N or N by 1
            // grid has nothing to draw.
            return (this.GridSizeX <= 1 || this.GridSizeZ <= 1);
        }

        internal void SetDataSeries(DataSeriesCollection dataSeriesCollection)
        {
            // The collection is read as consecutive Y, X, Z triples. Fewer than 3 series cannot
            // form even one row, so the grid is emptied.
            if (dataSeriesCollection.Count < 3)
            {
                this.SetGridSize(0, 0);
                return;
            }

            if (!dataSeriesCollection.IsAligned())
            {
                // The series are aligned before their counts are read, because the first series'
                // count is taken as the width of every row.
                dataSeriesCollection.Align();
            }

            m_nSizeX = ((DataSeries)dataSeriesCollection[0]).Count;
            m_arrSeries.Clear();
            // Integer division drops a trailing partial triple. With 7 series, 2 rows are built
            // and the 7th series is ignored.
            int end = dataSeriesCollection.Count / 3;
            for (int i_series = 0; i_series < end; ++i_series)
            {
                int index = i_series * 3; // series index in DataSeriesCollection
                SurfaceDataSeries surfaceDataSeries = new SurfaceDataSeries();

                // The rows take the collection's own series objects. Later edits through SetValue
                // reach those same series.
                surfaceDataSeries.m_ValuesY = (DataSeries)dataSeriesCollection[index];
                surfaceDataSeries.m_ValuesX = (DataSeries)dataSeriesCollection[index + 1];
                surfaceDataSeries.m_ValuesZ = (DataSeries)dataSeriesCollection[index + 2];

                // A triple is kept only when its masks read Values, XValues and ZValues in that
                // order. Otherwise it is skipped, which can leave fewer rows than end.
                if (surfaceDataSeries.m_ValuesY.m_DataSeriesMask == DataSeriesMask.Values &&
                    surfaceDataSeries.m_ValuesX.m_DataSeriesMask == DataSeriesMask.XValues &&
                    surfaceDataSeries.m_ValuesZ.m_DataSeriesMask == DataSeriesMask.ZValues)
                {
                    m_arrSeries.Add(surfaceDataSeries);
                }
            }
        }

        internal double GetMinY()
        {
            // Series whose minimum comes back as DBNull are skipped. When every series is skipped,
            // or there are no rows, the result is 0 instead of an extreme value.
            double result = 0d;
            double seriesMin;
            object dataMin;
            bool first = true;
            foreach (SurfaceDataSeries dataSeries in m_arrSeries)
            {
                dataMin = dataSeries.m_ValuesY.GetMinValueDbl();
                if (dataMin != DBNull.Value)
                {
                    seriesMin = CommonFunctions.ToDouble(dataMin);
                    if (first)
                    {
                        result = seriesMin;
                        first = false;
                    }
                    else if (seriesMin < result)
                    {
                        result = seriesMin;
                    }
                }
            }

            if (first)
                return 0d;

            return result;
        }

        internal double GetMaxY()
        {
            // Works like GetMinY but keeps the largest maximum. An empty grid gives 0.
            double result = 0d;
            double seriesMax;
            object dataMax;
            bool first = true;
            foreach (SurfaceDataSeries dataSeries in m_arrSeries)
            {
                dataMax = dataSeries.m_ValuesY.GetMaxValueDbl();
                if (dataMax != DBNull.Value)
                {
                    seriesMax = CommonFunctions.ToDouble(dataMax);
                    if (first)
                    {
                        result = seriesMax;
                        first = false;
                    }
                    else if (seriesMax > result)
                    {
                        result = seriesMax;
                    }
                }
            }

            if (first)
                return 0d;

            return result;
        }

        internal double GetMinX()
        {
            // Same scan over the X position series. It gives 0 when no series has a value.
            double result = 0d;
            double seriesMin;
            object dataMin;
            bool first = true;
            foreach (SurfaceDataSeries dataSeries in m_arrSeries)
            {
                dataMin = dataSeries.m_ValuesX.GetMinValueDbl();
                if (dataMin != DBNull.Value)
                {
                    seriesMin = CommonFunctions.ToDouble(dataMin);
                    if (first)
                    {
                        result = seriesMin;
                        first = false;
                    }
                    else if (seriesMin < result)
                    {
                        result = seriesMin;
                    }
                }
            }

            if (first)
                return 0d;

            return result;
        }

        internal double GetMaxX()
        {
            // Same scan taking the largest X maximum. It gives 0 when nothing has a value.
            double result = 0d;
            double seriesMax;
            object dataMax;
            bool first = true;
            foreach (SurfaceDataSeries dataSeries in m_arrSeries)
            {
                dataMax = dataSeries.m_ValuesX.GetMaxValueDbl();

                if (dataMax != DBNull.Value)
                {
                    seriesMax = CommonFunctions.ToDouble(dataMax);
                    if (first)
                    {
                        result = seriesMax;
                        first = false;
                    }
                    else if (seriesMax > result)
                    {
                        result = seriesMax;
                    }
                }
            }

            if (first)
                return 0d;

            return result;
        }

        internal double GetMinZ()
        {
            // Same scan over the Z position series. It gives 0 when no series has a value.
            double result = 0d;
            double seriesMin;
            object dataMin;
            bool first = true;
            foreach (SurfaceDataSeries dataSeries in m_arrSeries)
            {
                dataMin = dataSeries.m_ValuesZ.GetMinValueDbl();
                if (dataMin != DBNull.Value)
                {
                    seriesMin = CommonFunctions.ToDouble(dataMin);
                    if (first)
                    {
                        result = seriesMin;
                        first = false;
                    }
                    else if (seriesMin < result)
                    {
                        result = seriesMin;
                    }
                }
            }

            if (first)
                return 0d;

            return result;
        }

        internal double GetMaxZ()
        {
            // Same scan taking the largest Z maximum. It gives 0 when nothing has a value.
            double result = 0d;
            double seriesMax;
            object dataMax;
            bool first = true;
            foreach (SurfaceDataSeries dataSeries in m_arrSeries)
            {
                dataMax = dataSeries.m_ValuesZ.GetMaxValueDbl();

                if (dataMax != DBNull.Value)
                {
                    seriesMax = CommonFunctions.ToDouble(dataMax);
                    if (first)
                    {
                        result = seriesMax;
                        first = false;
                    }
                    else if (seriesMax > result)
                    {
                        result = seriesMax;
                    }
                }
            }

            if (first)
                return 0d;

            return result;
        }
    }
}
