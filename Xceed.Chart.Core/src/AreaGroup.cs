using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;
using Xceed.Chart.Core;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Collects the area (or line) series that share a stack with a given series; the stack mode
	/// ends as that of the last one added.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never), ClassInterface(ClassInterfaceType.AutoDual)]
	internal class AreaGroup : ICloneable
	{
		public StackGroup m_StackGroup;

		public AreaGroup()
		{
			m_StackGroup = new StackGroup();
		}

		public object Clone()
		{
			ReflectorReplicator rr = new ReflectorReplicator();
			AreaGroup clonedGroup = (AreaGroup)rr.Replicate(this);

			return clonedGroup;
		}

		/// <summary>
		/// Scans areas in collection order. A Series-mode area starts a new group, dropping earlier
		/// areas, until the target series is found; after that, the next Series-mode area ends the
		/// group.
		/// </summary>
		public void Rebuild(Series series, SeriesCollection arrSeries, ref int nAreaIndexInGroup)
		{
			m_StackGroup.m_ChartSeries = arrSeries;

			bool bFoundArea = false;
			bool bCheckNewAreaGroupCriteria = true;
			
			RemoveAll();

			int iArea = arrSeries.GetFirstFromType(series.GetSeriesType());
			while (iArea != -1)
			{
				Series currArea = (Series)(arrSeries[iArea]);
				switch (GetMultiAreaMode(currArea))
				{
					case MultiAreaMode.Series:
					{
						// The first area always passes, since the criteria flag is set only for
						// the first iteration.
						if (bFoundArea && !bCheckNewAreaGroupCriteria)
						{
							return;
						}

						RemoveAll();
						AddSeriesArea(iArea);
						break;
					}

					case MultiAreaMode.Stacked:
					{
						AddStackedArea(iArea);
						break;
					}

					case MultiAreaMode.StackedPercent:
					{
						AddStackedPercentArea(iArea);
						break;
					}
				}

				if (!bFoundArea)
				{
					// Reference equality identifies the target series itself, not an equal copy.
					bFoundArea = ((object)currArea == (object)series);
					if (bFoundArea)
					{
						//we cannot take the last arrSeries because this is the arrSeries in the "rebuild time" call
						//this could be different if this function is called in the "drawing time"
						nAreaIndexInGroup = m_StackGroup.m_arrSeries.Count -1;
					}
				}

				iArea = arrSeries.GetNextFromType(series.GetSeriesType(), iArea);
				bCheckNewAreaGroupCriteria = false;
			}
		}

		/// <summary>
		/// A line stacks as an area does; an overlapped line stands alone, in the slot before.
		/// </summary>
		private static MultiAreaMode GetMultiAreaMode(Series series)
		{
			LineSeries line = series as LineSeries;
			if (line == null)
				return ((AreaSeries)series).MultiAreaMode;

			switch (line.MultiLineMode)
			{
				case MultiLineMode.Stacked:
					return MultiAreaMode.Stacked;
				case MultiLineMode.StackedPercent:
					return MultiAreaMode.StackedPercent;
				default:
					return MultiAreaMode.Series;
			}
		}

		public void RemoveAll()
		{
			m_StackGroup.m_arrSeries.Clear();
			m_StackGroup.m_StackMode = StackMode.None;
		}

		public bool IsGroupVisible()
		{
			for (int iArea = 0; iArea < m_StackGroup.m_arrSeries.Count; ++iArea)
			{
				// m_arrSeries holds indices into m_ChartSeries, so Rebuild must have set
				// m_ChartSeries first.
				SeriesBase currArea = m_StackGroup.m_ChartSeries[(int)(m_StackGroup.m_arrSeries[iArea])];
				if (currArea.m_bVisible)
				{
					return true;
				}
			}
			// An empty group reports invisible.
			return false;
		}

		private void AddSeriesArea(int nAreaIndex)
		{
			m_StackGroup.m_arrSeries.Add(nAreaIndex);
			m_StackGroup.m_StackMode = StackMode.None;
		}

		private void AddStackedArea(int nAreaIndex)
		{
			m_StackGroup.m_arrSeries.Add(nAreaIndex);
			m_StackGroup.m_StackMode = StackMode.Stack;
		}

		private void AddStackedPercentArea(int nAreaIndex)
		{
			m_StackGroup.m_arrSeries.Add(nAreaIndex);
			m_StackGroup.m_StackMode = StackMode.StackPercent;
		}
	}
}
