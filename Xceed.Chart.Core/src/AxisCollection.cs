/*
 * Holds a chart's axes as a rebindable list. It starts with seven standard axes, each at the list
 * position equal to its standard id, and any custom vertical or horizontal axes added later follow
 * them. Custom axes get increasing ids from a counter. Lookups treat ids up to the polar id as
 * list positions and search the custom range by id. Before drawing, PrepareForRender computes
 * scales and rulers and then centers and dimensions, and Render or Render2D draw every axis except
 * the radar and polar ones. A modal designer editor opens a collection form whose add button goes
 * through AddCustomAxis.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;

using System.Windows.Forms;

using Xceed.Chart.Utilities;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Standard axes fill the first positions in a fixed order and cannot be removed or deleted in
	/// the editor; every later position holds a custom axis.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
  [Serializable()]
	[Editor(typeof(AxisCollectionEditor), typeof(UITypeEditor))]
	public class AxisCollection : RebindableArrayList
	{
		/// <summary>
		/// Next id for a custom axis. It starts just past the polar id and only ever increases, so
		/// ids of removed custom axes are not reused. It is serialized, so numbering carries on
		/// after the collection is restored.
		/// </summary>
		private int m_nAxisIdCounter = 0;

    /// <summary>
    /// Not serialized; it is rederived from the parent each time UpdateBackpointers runs.
    /// </summary>
    [NonSerialized]
    internal Chart m_Chart = null;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public AxisCollection() :
		base(typeof(Axis))
		{
			// The first custom axis therefore gets the polar id plus one, the second the polar id
			// plus two, and so on.
			m_nAxisIdCounter = GetFirstCustomAxisIndex();

			// GetAxis reads standard axes by position, so these seven must be appended in the
			// order that puts each one at the index equal to its StandardAxis value.
			Axis ax;
			
			// vertical left axis
			ax = new VerticalAxis();
			ax.m_nAxisId = (int)StandardAxis.VerticalLeft;
			ax.m_bVisible = true;
			// The left axis draws major grid lines on the left and back walls and the bottom axis
			// on the floor; no other standard axis gets walls here.
			ax.m_arrMajorLineWalls.Add(ChartWallType.Left);
			ax.m_arrMajorLineWalls.Add(ChartWallType.Back);
			AddNoRebind(ax);

			// vertical right axis
			ax = new VerticalAxis();
			ax.m_nAxisId = (int)StandardAxis.VerticalRight;
			// The right and top axes start hidden, unlike the other five standard axes.
			ax.m_bVisible = false;
			ax.m_PredefinedPos = AxisPredefinedPosition.BackRight;
			AddNoRebind(ax);

			// hrizontal bottom axis
			ax = new HorizontalAxis();
			ax.m_nAxisId = (int)StandardAxis.Bottom;
			ax.m_bVisible = true;
			ax.m_PredefinedPos = AxisPredefinedPosition.FrontBottom;
			ax.m_arrMajorLineWalls.Add(ChartWallType.Floor);
			AddNoRebind(ax);

			// hrizontal top axis
			ax = new HorizontalAxis();
			ax.m_nAxisId = (int)StandardAxis.Top;
			ax.m_bVisible = false;
			ax.m_PredefinedPos = AxisPredefinedPosition.BackTop;
			AddNoRebind(ax);

			// depth axis
			ax = new DepthAxis();
			ax.m_nAxisId = (int)StandardAxis.Depth;
			ax.m_bVisible = true;
			ax.m_PredefinedPos = AxisPredefinedPosition.BottomRight;
			AddNoRebind(ax);

			// radar axis
			ax = new RadarAxis();
			ax.m_nAxisId = (int)StandardAxis.Radar;
			ax.m_bVisible = true;
			AddNoRebind(ax);
	
			// polar axis
			ax = new PolarAxis();
			ax.m_nAxisId = (int)StandardAxis.Polar;
			ax.m_bVisible = true;
			AddNoRebind(ax);
	
			// init common props
			foreach (Axis axis in this)
			{
				// Shared defaults are applied only once all seven axes are in the list;
				// non-serialized helpers are created after that.
				axis.InitCommonProperties();
			}

			// create depend members
			CreateNonSerializedObjects();
		}


		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public override void UpdateBackpointers(IRebindableParent parent)
		{
			// After the base rebinding, m_Chart is taken from the new parent, which must convert
			// to a Chart.
			base.UpdateBackpointers(parent);

			// chart ptr
			m_Chart = (Chart)this.m_Parent.ConvertTo(typeof(Chart));
		}


		/// <summary>
		/// Appends a new vertical or horizontal axis and reads it back as the last element, so Add
		/// must append at the end. Depth and any other orientation raise ArgumentException. The
		/// axis is made visible, takes the current counter value as its id, gets common defaults,
		/// and gets titles and texts for the parent chart's predefined style. The collection must
		/// therefore already have a parent that converts to a Chart.
		/// </summary>
		public Axis AddCustomAxis(AxisOrientation orientation, 
			AxisPredefinedPosition pos)
		{
			switch (orientation)
			{
				case AxisOrientation.Depth:
					throw new ArgumentException("Cannot add custom depth axis");

				case AxisOrientation.Vertical:
					Add(new VerticalAxis());
					break;
				case AxisOrientation.Horizontal:
					Add(new HorizontalAxis());
					break;
				
				default:
					throw new ArgumentException();
			}

			Axis ax = (Axis)this[Count-1];

			ax.PredefinedPosition = pos;
	
			ax.m_bVisible = true;
			ax.m_nAxisId = m_nAxisIdCounter++;

			ax.InitCommonProperties();

			Chart chart = (Chart)this.GetParent().ConvertTo(typeof(Chart));
			ax.InitTitlesAndTexts(chart.PredefinedChartStyle);
	
			return ax;
		}

		/// <summary>
		/// Standard axis ids, up to the polar axis id, are rejected. An unknown id is silently ignored.
		/// </summary>
		public void RemoveCustomAxis(int nAxisId)
		{
			if (IsStandardAxisId(nAxisId))
				throw new ArgumentException("The specified axis is not a custom axis and cannot be removed");

			// Only the first axis with a matching id is removed.
			for (int i=5; i<this.Count; ++i)
			{
				if (((Axis)this[i]).AxisId== nAxisId)
				{
					RemoveAt(i);
					break;
				}
			}
		}

		/// <summary>
		/// Standard ids are used directly as list indexes, relying on the constructor's insertion
		/// order. Other ids are matched by scanning the custom range, and null is returned when
		/// nothing matches.
		/// </summary>
		public Axis GetAxis(int nAxisId)
		{
			if (IsStandardAxisId(nAxisId))
				return ((Axis)(this[nAxisId]));
			else
			{
				for (int i=GetFirstCustomAxisIndex(); i<this.Count; ++i)
				{
					if (((Axis)(this[i])).AxisId == nAxisId)
						return (Axis)(this[i]);
				}
			}
			
			return null;
		}

		/// <summary>
		/// Runs in two passes, so every drawn axis has its scale and ruler before any axis computes
		/// its center and dimensions. Radar and polar are skipped by index, which matches their ids
		/// because standard axes sit at their id positions.
		/// </summary>
		internal void PrepareForRender()
		{
			int i=0;

			// set axis scale and desired ruler
			for (i=0; i<this.Count; ++i)
			{
				if (i != (int)StandardAxis.Polar &&
						i != (int)StandardAxis.Radar)
				{
					((Axis)this[i]).CalculateScaleAndRuler();
				}
			}

			// calculate axis' true center & dimensions
			for (i=0; i<this.Count; ++i)
			{
				if (i != (int)StandardAxis.Polar &&
						i != (int)StandardAxis.Radar)
				{
					((Axis)this[i]).CalculateCenterAndDimensions();
				}
			}
		}

		/// <summary>
		/// Fills arrSeries with the series of the given axis plus those of every same-type axis
		/// linked to it through shared series. Example: axis A holds series 1, axis B of the same
		/// type holds 1 and 2, and axis C holds 2 and 3. Asking for A gives 1, then 2 through B,
		/// then 3 through C.
		/// </summary>
		internal void GetAllSeriesForAxis(int nAxisId, ref TypedArrayList arrSeries)
		{
			TypedArrayList tempArray = new TypedArrayList(typeof(int));

			arrSeries.Clear();

			Axis axis = (Axis)this.GetAxis(nAxisId);

			axis.GetDirectSeries(ref arrSeries);

			bool bContinueSearching = true;

			// Passes repeat until one adds nothing, because a series added late in a pass can link
			// an axis that was already checked earlier in that pass.
			while(bContinueSearching)
			{
				bContinueSearching = false;
	
				for(int i = 0; i < this.Count; ++i)
				{
					Axis otherAxis = (Axis)this[i];

					// Only axes of exactly the same runtime type, other than the requested one,
					// can contribute.
					if ((otherAxis.GetType() == axis.GetType()) && (otherAxis.AxisId != nAxisId))
					{
						otherAxis.GetDirectSeries(ref tempArray);

						for(int j = 0; j < arrSeries.Count; ++j)
						{
							int nSeriesIndex = tempArray.FindInt((int)arrSeries[j]);

							// One shared series pulls in all of that axis's series; FindInt keeps
							// out duplicates.
							if (nSeriesIndex != -1)
							{
								for(int k = 0; k < tempArray.Count; ++k)
								{
									int nIndex = arrSeries.FindInt((int)tempArray[k]);

									if (nIndex == -1)
									{
										arrSeries.Add((int)tempArray[k]);
										bContinueSearching = true;
									}
								}
							}
						}
					}
				}
			}
		}
	
		/// <summary>
		/// Adjusts the left axis's walls and the positions of the left, right and depth axes for
		/// the three handled styles. Any other style returns at once and leaves even the titles
		/// untouched. For a handled style, every axis, custom ones included, then re-initializes
		/// its titles and texts.
		/// </summary>
		internal void InitFromChartStyle(PredefinedChartStyle style)
		{
			Axis axVertLeft = GetAxis((int)StandardAxis.VerticalLeft);
			Axis axVertRight = GetAxis((int)StandardAxis.VerticalRight);
			Axis axDepth = GetAxis((int)StandardAxis.Depth);

			switch (style)
			{
				case PredefinedChartStyle.Vertical:
					axVertLeft.SetMajorShowAtWall(ChartWallType.Right, false);
					axVertLeft.SetMinorShowAtWall(ChartWallType.Right, false);
					axVertLeft.SetMajorShowAtWall(ChartWallType.Left, true);
					
					axVertLeft.m_PredefinedPos = AxisPredefinedPosition.FrontLeft;
					axVertRight.m_PredefinedPos = AxisPredefinedPosition.BackRight;
					axDepth.m_PredefinedPos = AxisPredefinedPosition.BottomRight;
					break;

				case PredefinedChartStyle.HorizontalRight:
					axVertLeft.SetMajorShowAtWall(ChartWallType.Right, false);
					axVertLeft.SetMinorShowAtWall(ChartWallType.Right, false);
					axVertLeft.SetMajorShowAtWall(ChartWallType.Left, true);

					axVertLeft.m_PredefinedPos = AxisPredefinedPosition.FrontLeft;
					axVertRight.m_PredefinedPos = AxisPredefinedPosition.BackRight;
					// Differs from the vertical style only in where the depth axis sits.
					axDepth.m_PredefinedPos = AxisPredefinedPosition.TopLeft;
					break;

				case PredefinedChartStyle.HorizontalLeft:
					// Mirror of the other two styles: the left axis draws on the right wall and
					// sits at the front right, and the right axis moves to the front left.
					axVertLeft.SetMajorShowAtWall(ChartWallType.Left, false);
					axVertLeft.SetMinorShowAtWall(ChartWallType.Left, false);
					axVertLeft.SetMajorShowAtWall(ChartWallType.Right, true);

					axVertLeft.m_PredefinedPos = AxisPredefinedPosition.FrontRight;
					axVertRight.m_PredefinedPos = AxisPredefinedPosition.FrontLeft;
					axDepth.m_PredefinedPos = AxisPredefinedPosition.TopRight;
					break;

				default:
					return;
			}

			// set text props
			foreach (Axis ax in this)
			{
				ax.InitTitlesAndTexts(style);
			}

		} // InitFromChartStyle()

		/// <summary>
		/// Any id not greater than the polar id counts as standard, negative ones included.
		/// </summary>
		internal bool IsStandardAxisId(int nAxisId)
		{
			return (nAxisId <= (int)StandardAxis.Polar);
		}

		internal int GetFirstCustomAxisIndex()
		{
			return (int)StandardAxis.Polar+1;
		}

		/// <summary>
		/// Draws the axes in list order, skipping the radar and polar positions.
		/// </summary>
		internal void Render(SceneGL scene, RenderPass rp)
		{
			for (int i=0; i<this.Count; ++i)
			{
				if (i != (int)StandardAxis.Polar &&
						i != (int)StandardAxis.Radar)
				{
					((Axis)this[i]).Render(scene, rp);
				}
			}
		}

		/// <summary>
		/// Same selection as Render, drawn into a GDI scene.
		/// </summary>
		internal void Render2D(SceneGDI scene, RenderPass rp)
		{
			for (int i=0; i<this.Count; ++i)
			{
				if (i != (int)StandardAxis.Polar &&
						i != (int)StandardAxis.Radar)
				{
					((Axis)this[i]).Render2D(scene, rp);
				}
			}
		}
	}

	#region AxisCollectionEditor class

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	internal class AxisCollectionEditor : UITypeEditor
	{
		#region Methods
		
		// contstructor
		public AxisCollectionEditor()
		{
			return;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Cancel hands back the original collection unchanged; otherwise the form's output
		/// collection becomes the new value.
		/// </summary>
		public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object inObj)
		{
			AxisCollectionForm form = new AxisCollectionForm(true);

			// load object to edit
			form.m_CollectionIn = (AxisCollection)inObj;

			if (form.ShowDialog() == DialogResult.Cancel)
			{
				return inObj;
			}

			return form.m_CollectionOut;
		}
		
		#endregion // methods
	}

	#endregion // AxisCollectionEditor class

	#region AxisCollectionForm class

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	internal class AxisCollectionForm : CollectionForm
	{
		#region Methods

		public AxisCollectionForm(bool bTopLevel) : 
			base("Axis Collection Editor", bTopLevel)
		{
			// set tooltip for buttons
			m_sAddButtonTooltip = "Add Custom Axis";
			m_sDeleteButtonTooltip = "Delete Custom Axis";
		}

		/// <summary>
		/// The edited axes, once OK is pressed or UpdateOutCollection is called.
		/// </summary>
		public new AxisCollection m_CollectionOut
		{
			get
			{
				return (AxisCollection)base.m_CollectionOut;
			}
		}

		/// <summary>
		/// Asks for an orientation and position and maps the combo box indexes to enum values; an
		/// index outside the listed cases leaves the vertical and front-left defaults in place. The
		/// axis is added straight to the edited collection, the view is rebuilt and the new last
		/// item is selected, and null is returned rather than the new axis.
		/// </summary>
		protected override Object OnAddButtonClicked()
		{
			AddAxisForm form = new AddAxisForm();
			if (form.ShowDialog() == DialogResult.Cancel)
				return null;

			AxisOrientation orientation = AxisOrientation.Vertical;
			AxisPredefinedPosition position = AxisPredefinedPosition.FrontLeft;

			switch (form.OrientationComboBox.SelectedIndex)
			{
				case 0:	// vertical
					orientation = AxisOrientation.Vertical;

					switch (form.PositionComboBox.SelectedIndex)
					{
						case 0:	// front-left
							position = AxisPredefinedPosition.FrontLeft;
							break;
						case 1:	// front-right
							position = AxisPredefinedPosition.FrontRight;
							break;
						case 2:	// back-right
							position = AxisPredefinedPosition.BackRight;
							break;
					} // switch (position)

					break;

				case 1:	// horizontal
					orientation = AxisOrientation.Horizontal;
					
					switch (form.PositionComboBox.SelectedIndex)
					{
						case 0:	// front-bottom
							position = AxisPredefinedPosition.FrontBottom;
							break;
						case 1:	// front-top
							position = AxisPredefinedPosition.FrontTop;
							break;
						case 2:	// back-top
							position = AxisPredefinedPosition.BackTop;
							break;
					} // switch (position)

					break;
			} // switch (orientation)

			((AxisCollection)m_Collection).AddCustomAxis(orientation, position);
			RebuildView();

			// select the newly added item
			SelectObject(m_Collection.Count-1);

			return null;
		}

		protected override Object CreateCollection()
		{
			return new AxisCollection();
		}

		protected override string GetObjectName(Object obj, int index)
		{
			return ((Axis)obj).GetName();
		}

		/// <summary>
		/// The icon depends on the axis orientation, whose value is added to a fixed base index.
		/// </summary>
		protected override int GetImageIndex(Object obj, int index)
		{
			return 18 + (int)((Axis)obj).m_AxisOrientation;
		}

		/// <summary>
		/// Decided by position alone: any index before the first custom index holds a standard
		/// axis.
		/// </summary>
		protected override bool CanDeleteAtIndex(int nIndex)
		{
			if (nIndex >= ((AxisCollection)m_Collection).GetFirstCustomAxisIndex())
				return true;

			// built in axis cannot be deleted
			return false;
		}
		
		#endregion // methods
	}

	#endregion // AxisCollectionForm
}
