using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Places an axis at a value of another axis (the sync axis) instead of at its predefined
	/// position, while the position is active.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Serializable]
	internal class AxisPosition
	{
		internal int m_SyncAxisId;
		internal double m_dValue;
		internal bool m_bActive;

		public AxisPosition()
		{
			m_SyncAxisId = (int)StandardAxis.PrimaryY;
			m_dValue = 0;
			m_bActive = false;
		}
	}

	/// <summary>
	/// The positions an axis can be synchronized to.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Serializable]
	internal class AxisPositionCollection : System.Collections.ArrayList
	{
		/// <summary>
		/// The first active position on a vertical axis, or null.
		/// </summary>
		internal AxisPosition GetActiveYAxis()
		{
			return GetActive((int)StandardAxis.PrimaryY, (int)StandardAxis.Right);
		}

		/// <summary>
		/// The first active position on a horizontal axis, or null.
		/// </summary>
		internal AxisPosition GetActiveXAxis()
		{
			return GetActive((int)StandardAxis.PrimaryX, (int)StandardAxis.Top);
		}

		private AxisPosition GetActive(int nAxisId1, int nAxisId2)
		{
			foreach (AxisPosition pos in this)
			{
				if (pos.m_bActive && (pos.m_SyncAxisId == nAxisId1 || pos.m_SyncAxisId == nAxisId2))
					return pos;
			}

			return null;
		}
	}
}
