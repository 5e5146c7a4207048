/*
 * Keeps an ordered list of BasePanel items and shows them as a pickable grid. RearrangePanels
 * turns each list index into a Position from PanelSize, PanelDistance and GetColCount, OnPaint
 * draws each panel inside that Position, and GetPanelIndexAt maps a point back to an index. Each
 * panel's PanelState carries both selection and tracking, with m_nTrackIndex naming the tracked
 * panel. Repaints go through SmartInvalidate, which LockInvalidate turns off.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// Grid of panels (BasePanel) that the user picks from with the mouse or the keyboard. The
	/// panels are laid out by RearrangePanels, painted in their positions and tracked under the
	/// pointer; a pick raises SelectedItemChanged. Setting the selection from code raises nothing.
	/// </summary>
	internal class ImageSelector : Control
	{
		public event EventHandler SelectedItemChanged;
		public event EventHandler LayoutChanged;

		/// <summary>
		/// Default: 40 by 40 panels, 2 pixels apart, laid out in as many columns as the width
		/// holds.
		/// </summary>
		public ImageSelector()
			: this(new Size(40, 40), new Size(2, 2), LayoutStrategy.lsHorizontalOverflow)
		{
		}

		public ImageSelector(Size panelSize, Size panelDistance, LayoutStrategy layoutStrategy)
		{
			m_arrPanels = new ArrayList();
			m_PanelSize = panelSize;
			m_PanelDistance = panelDistance;
			m_nLayoutStrategy = layoutStrategy;
			m_nMaxColCount = 8;
			m_nMaxRowCount = 8;
			m_bRespondToMouseEvents = true;
			m_bRespondToKeyboardEvents = true;
			m_nTrackIndex = -1;

			// Selectable lets the control take focus, which the key handling needs; DoubleBuffer
			// with AllPaintingInWmPaint avoids flicker as panels change state, and ResizeRedraw
			// repaints on every resize.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);

			MouseDown += new MouseEventHandler(OnMouseDown);
			MouseMove += new MouseEventHandler(OnMouseMove);
		}

		#region Properties

		public ArrayList Panels
		{
			get { return m_arrPanels; }
		}

		public bool AcceptDeleteButton
		{
			get { return m_bAcceptDeleteButton; }
			set { m_bAcceptDeleteButton = value; }
		}

		public bool AcceptEnterKey
		{
			get { return m_bAcceptEnterKey; }
			set { m_bAcceptEnterKey = value; }
		}

		public bool AllowMultipleSelection
		{
			get { return m_bAllowMultipleSelection; }
			set { m_bAllowMultipleSelection = value; }
		}

		public LayoutStrategy LayoutStrategy
		{
			get { return m_nLayoutStrategy; }
			set { m_nLayoutStrategy = value; }
		}

		public bool LockInvalidate
		{
			get { return m_bLockInvalidate; }
			set { m_bLockInvalidate = value; }
		}

		public int MaxColCount
		{
			get { return m_nMaxColCount; }
			set { m_nMaxColCount = value; }
		}

		public int MaxRowCount
		{
			get { return m_nMaxRowCount; }
			set { m_nMaxRowCount = value; }
		}

		public Size PanelDistance
		{
			get { return m_PanelDistance; }
			set { m_PanelDistance = value; }
		}

		public Size PanelSize
		{
			get { return m_PanelSize; }
			set { m_PanelSize = value; }
		}

		public bool RespondToKeyboardEvents
		{
			get { return m_bRespondToKeyboardEvents; }
			set { m_bRespondToKeyboardEvents = value; }
		}

		public bool RespondToMouseEvents
		{
			get { return m_bRespondToMouseEvents; }
			set { m_bRespondToMouseEvents = value; }
		}

		/// <summary>
		/// The first selected panel, or -1; setting it selects that panel alone (-1 clears).
		/// </summary>
		public int SelectedPanelIndex
		{
			get
			{
				for (int i = 0; i < m_arrPanels.Count; i++)
				{
					PanelState state = ((BasePanel)m_arrPanels[i]).PanelState;

					if (state == PanelState.psSelected || state == PanelState.psTrackSelected)
						return i;
				}

				return -1;
			}
			set
			{
				// Every selection is cleared first, so any out-of-range value, such as Count, also
				// leaves nothing selected.
				ResetSelectedState(null);

				if (value >= 0 && value < m_arrPanels.Count)
					((BasePanel)m_arrPanels[value]).PanelState = PanelState.psSelected;

				SmartInvalidate();
			}
		}

		public BasePanel SelectedPanel
		{
			get
			{
				int nIndex = SelectedPanelIndex;

				return nIndex == -1 ? null : (BasePanel)m_arrPanels[nIndex];
			}
			set
			{
				SelectedPanelIndex = value == null ? -1 : m_arrPanels.IndexOf(value);
			}
		}

		#endregion

		#region Layout

		public void AddPanel(BasePanel panel)
		{
			m_arrPanels.Add(panel);
			panel.Invalidate();
			SmartInvalidate();
		}

		public void DeletePanel(int nIndex)
		{
			if (nIndex < 0 || nIndex >= m_arrPanels.Count)
				return;

			m_arrPanels.RemoveAt(nIndex);
			// Indices after the removed panel shift down by one, so the tracked index is dropped
			// rather than left pointing at a different panel.
			m_nTrackIndex = -1;
			RearrangePanels();
		}

		/// <summary>
		/// Panels per row: one for lsVertical, MaxColCount for lsHorizontalMaxCol, and as many as
		/// the width holds for lsHorizontalOverflow (at least one).
		/// </summary>
		protected int GetColCount()
		{
			int nCols;

			switch (m_nLayoutStrategy)
			{
				case LayoutStrategy.lsVertical:
					nCols = 1;
					break;
				case LayoutStrategy.lsHorizontalMaxCol:
					nCols = m_nMaxColCount;
					break;
				default:
					// Worked example: Width 130, panel width 40, gap 2 gives (130 - 2) / 42 = 3
					// columns; a width under 42 gives 0, which is raised to 1 below.
					nCols = (Width - m_PanelDistance.Width) / (m_PanelSize.Width + m_PanelDistance.Width);
					break;
			}

			// At least one column, so the division and remainder by nCols in RearrangePanels never
			// divide by zero.
			return Math.Max(1, nCols);
		}

		/// <summary>
		/// Places every panel in the grid, keeping PanelDistance around and between them.
		/// </summary>
		public void RearrangePanels()
		{
			int nCols = GetColCount();

			for (int i = 0; i < m_arrPanels.Count; i++)
			{
				BasePanel panel = (BasePanel)m_arrPanels[i];

				// Index i goes to column i % nCols and row i / nCols; with 3 columns, 40-pixel
				// panels and 2-pixel gaps, panel 4 lands at x = 2 + 42 = 44, y = 2 + 42 = 44.
				panel.Position = new Rectangle(m_PanelDistance.Width + (i % nCols) * (m_PanelSize.Width + m_PanelDistance.Width),
					m_PanelDistance.Height + (i / nCols) * (m_PanelSize.Height + m_PanelDistance.Height),
					m_PanelSize.Width, m_PanelSize.Height);
				panel.Invalidate();
			}

			if (LayoutChanged != null)
				LayoutChanged(this, EventArgs.Empty);

			if (!m_bLockInvalidate)
				Invalidate();
		}

		/// <summary>
		/// The size that shows all panels as RearrangePanels places them.
		/// </summary>
		public Size GetSize()
		{
			// Columns are capped at the panel count, so a wide control does not count empty
			// columns; with no panels nCols is 1 and nRows 0.
			int nCols = Math.Min(GetColCount(), Math.Max(1, m_arrPanels.Count));
			// Rounds up: 5 panels in 3 columns give (5 + 2) / 3 = 2 rows, so the size is 2 + 3 *
			// 42 = 128 by 2 + 2 * 42 = 86.
			int nRows = (m_arrPanels.Count + nCols - 1) / nCols;

			return new Size(m_PanelDistance.Width + nCols * (m_PanelSize.Width + m_PanelDistance.Width),
				m_PanelDistance.Height + nRows * (m_PanelSize.Height + m_PanelDistance.Height));
		}

		#endregion

		#region Selection

		/// <summary>
		/// Unselects every panel but the given one (null: all), keeping the pointer's tracking.
		/// </summary>
		public void ResetSelectedState(BasePanel panelExcept)
		{
			foreach (BasePanel panel in m_arrPanels)
			{
				if (panel == panelExcept)
					continue;

				// A tracked panel keeps its tracking and loses only its selection; panels in other
				// states are left as they are.
				if (panel.PanelState == PanelState.psSelected)
					panel.PanelState = PanelState.psNormal;
				else if (panel.PanelState == PanelState.psTrackSelected)
					panel.PanelState = PanelState.psTrack;
			}
		}

		/// <summary>
		/// Moves the pointer's tracking to the given panel index (-1: none).
		/// </summary>
		protected void SetTrackIndex(int nIndex)
		{
			for (int i = 0; i < m_arrPanels.Count; i++)
			{
				BasePanel panel = (BasePanel)m_arrPanels[i];

				// The target takes the state its UpgradedTrackState returns; -1 matches no index,
				// so every panel just drops its tracking.
				if (i == nIndex)
					panel.PanelState = panel.UpgradedTrackState();
				else if (panel.PanelState == PanelState.psTrack)
					panel.PanelState = PanelState.psNormal;
				else if (panel.PanelState == PanelState.psTrackSelected)
					panel.PanelState = PanelState.psSelected;
			}

			m_nTrackIndex = nIndex;
			SmartInvalidate();
		}

		/// <summary>
		/// The user's pick: with multiple selection the panel toggles, otherwise it becomes the
		/// only selected one.
		/// </summary>
		protected void PickPanel(int nIndex)
		{
			BasePanel panel = (BasePanel)m_arrPanels[nIndex];

			if (m_bAllowMultipleSelection)
			{
				panel.PanelState = panel.TogglePanelState();
			}
			else
			{
				ResetSelectedState(panel);
				// Tracked as well as selected, since the pointer or keyboard cursor is on this
				// panel.
				panel.PanelState = PanelState.psTrackSelected;
			}

			m_nTrackIndex = nIndex;
			SmartInvalidate();

			if (SelectedItemChanged != null)
				SelectedItemChanged(this, EventArgs.Empty);
		}

		protected int GetPanelIndexAt(Point pt)
		{
			for (int i = 0; i < m_arrPanels.Count; i++)
			{
				if (((BasePanel)m_arrPanels[i]).IsPointInPanel(pt))
					return i;
			}

			return -1;
		}

		#endregion

		#region Painting

		/// <summary>
		/// Repaints only the panels that changed since they were last painted.
		/// </summary>
		public void SmartInvalidate()
		{
			if (m_bLockInvalidate)
				return;

			foreach (BasePanel panel in m_arrPanels)
			{
				// Only panels reporting NeedsRedraw are invalidated, each over its
				// InflatedPosition rather than the whole control.
				if (panel.NeedsRedraw)
					Invalidate(panel.InflatedPosition);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;

			graphics.Clear(BackColor);

			foreach (BasePanel panel in m_arrPanels)
			{
				Rectangle position = panel.Position;

				if (!position.IntersectsWith(e.ClipRectangle))
					continue;

				// The translation lets each panel paint at its own 0,0 and the clip keeps it
				// inside its cell; Save and Restore return the Graphics to its untranslated,
				// unclipped state for the next panel.
				GraphicsState state = graphics.Save();
				graphics.TranslateTransform(position.X, position.Y);
				graphics.IntersectClip(new Rectangle(0, 0, position.Width, position.Height));
				panel.PanelPaint(graphics);
				graphics.Restore(state);
			}
		}

		#endregion

		#region Mouse and keyboard

		public void OnMouseDown(object sender, MouseEventArgs e)
		{
			if (!m_bRespondToMouseEvents)
				return;

			if (CanFocus)
				Focus();

			int nIndex = GetPanelIndexAt(new Point(e.X, e.Y));

			if (nIndex != -1)
				PickPanel(nIndex);
		}

		public void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (!m_bRespondToMouseEvents)
				return;

			int nIndex = GetPanelIndexAt(new Point(e.X, e.Y));

			// Tracking changes only when the pointer crosses into another panel or a gap, so
			// moving within one panel repaints nothing.
			if (nIndex != m_nTrackIndex)
				SetTrackIndex(nIndex);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			if (m_bRespondToMouseEvents && m_nTrackIndex != -1)
				SetTrackIndex(-1);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// Arrow keys are claimed as input, so they reach OnKeyDown instead of moving focus to
			// another control; Enter is claimed only when AcceptEnterKey is set.
			switch (keyData)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					return true;
				case Keys.Enter:
					return m_bAcceptEnterKey;
			}

			return base.IsInputKey(keyData);
		}

		/// <summary>
		/// Arrows move through the grid: they move the tracking when Enter is accepted (Enter then
		/// picks the tracked panel), otherwise they pick at once. Delete removes the selected panel
		/// when accepted.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			if (!m_bRespondToKeyboardEvents || m_arrPanels.Count == 0)
				return;

			int nCurrent = m_bAcceptEnterKey ? m_nTrackIndex : SelectedPanelIndex;
			int nStep = 0;

			switch (e.KeyCode)
			{
				case Keys.Left:
					nStep = -1;
					break;
				case Keys.Right:
					nStep = 1;
					break;
				case Keys.Up:
					// Up and Down step a whole row: with 3 columns, index 4 goes to 1 on Up and to
					// 7 on Down.
					nStep = -GetColCount();
					break;
				case Keys.Down:
					nStep = GetColCount();
					break;
				case Keys.Enter:
					if (m_bAcceptEnterKey && m_nTrackIndex != -1)
						PickPanel(m_nTrackIndex);
					return;
				case Keys.Delete:
					if (m_bAcceptDeleteButton && SelectedPanelIndex != -1)
					{
						// DeletePanel drops the tracking and rearranges; the event is raised
						// because the first selected panel is gone.
						DeletePanel(SelectedPanelIndex);

						if (SelectedItemChanged != null)
							SelectedItemChanged(this, EventArgs.Empty);
					}
					return;
				default:
					return;
			}

			// With no current index, the first arrow of any direction goes to panel 0. Indices run
			// row by row, so Right at the end of a row moves to the start of the next, while a
			// step past either end of the list, such as Left at 0, does nothing.
			int nNext = nCurrent == -1 ? 0 : nCurrent + nStep;

			if (nNext < 0 || nNext >= m_arrPanels.Count)
				return;

			if (m_bAcceptEnterKey)
				SetTrackIndex(nNext);
			else
				PickPanel(nNext);
		}

		#endregion

		#region instance variables

		protected ArrayList m_arrPanels;
		protected Size m_PanelSize;
		protected Size m_PanelDistance;
		protected LayoutStrategy m_nLayoutStrategy;
		protected int m_nMaxColCount;
		protected int m_nMaxRowCount;
		protected bool m_bAcceptDeleteButton;
		protected bool m_bAcceptEnterKey;
		protected bool m_bAllowMultipleSelection;
		protected bool m_bLockInvalidate;
		protected bool m_bRespondToKeyboardEvents;
		protected bool m_bRespondToMouseEvents;
		/// <summary>
		/// Index of the tracked panel, kept in step with the panels' track states by SetTrackIndex
		/// and PickPanel; -1 for none.
		/// </summary>
		protected int m_nTrackIndex;

		#endregion instance variables
	}
}
