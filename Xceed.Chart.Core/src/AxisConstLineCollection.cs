/*
 * Holds a list of AxisConstLine objects. Add creates a line, points it back at this collection and
 * appends it, and a typed indexer reads elements from the base list. A modal designer editor opens
 * a collection form that creates new lines and names each one by its list position.
 */
using System;

using Xceed.Chart.Utilities;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

using System.ComponentModel;
using System.Drawing.Design;

using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace Xceed.Chart.Core
{
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable()]
	[Editor( typeof( AxisConstLineCollectionEditor ), typeof( UITypeEditor ) )]
	public class AxisConstLineCollection : RebindableArrayList
	{
		[EditorBrowsableAttribute( EditorBrowsableState.Never )]
		public AxisConstLineCollection()
			: base( typeof( AxisConstLine ) )
		{
		}


		/// <summary>
		/// The new line is given its backpointers before it is appended, so it already refers to
		/// this collection when it joins it.
		/// </summary>
		public AxisConstLine Add()
		{
			AxisConstLine axisConstLine = new AxisConstLine();
			axisConstLine.UpdateBackpointers( this );

			this.Add( axisConstLine );

			return axisConstLine;
		}


		/// <summary>
		/// The getter casts, so an element that is not an AxisConstLine makes it throw
		/// InvalidCastException.
		/// </summary>
		public AxisConstLine this[ int index ]
		{
			get
			{
				return (AxisConstLine)base[ index ];
			}

			set
			{
				base[ index ] = value;
			}
		}
	}



	#region AxisConstLineCollectionEditor class

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	internal class AxisConstLineCollectionEditor : UITypeEditor
	{
		#region Methods
		
		// contstructor
		public AxisConstLineCollectionEditor()
		{
			return;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Cancel returns the original collection; otherwise the form's output collection replaces
		/// it.
		/// </summary>
		public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object inObj)
		{
			AxisConstLineCollectionForm form = new AxisConstLineCollectionForm(true);

			// load object to edit
			form.m_CollectionIn = (AxisConstLineCollection)inObj;

			if (form.ShowDialog() == DialogResult.Cancel)
				return inObj;

			return form.m_CollectionOut;
		}
		
		#endregion // methods
	}

	#endregion // AxisConstLineCollectionEditor class

	#region AxisConstLineCollectionForm class

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	internal class AxisConstLineCollectionForm : CollectionForm
	{
		#region Methods

		public AxisConstLineCollectionForm(bool bTopLevel) : 
			base("Axis Const Line Collection Editor", bTopLevel)
		{
			// set tooltip for buttons
			m_sAddButtonTooltip = "Add Const Line";
			m_sDeleteButtonTooltip = "Delete Const Line";
		}

		/// <summary>
		/// Unlike Add(), this method sets no backpointers on the new line.
		/// </summary>
		protected override Object OnAddButtonClicked()
		{
			AxisConstLine cl = new AxisConstLine();
			
			return cl;
		}

		protected override Object CreateCollection()
		{
			return new AxisConstLineCollection();
		}

		/// <summary>
		/// Names follow list position, so a line's name changes when an earlier line is removed.
		/// </summary>
		protected override string GetObjectName(Object obj, int index)
		{
			return "Const Line - "+index.ToString();
		}

		protected override int GetImageIndex(Object obj, int index)
		{
			return (int)CollectionFormIcons.AxisConstLine;
		}



		#endregion // methods
	}

	#endregion // AxisConstLineCollectionForm
}
