/*
 * Holds the labels of an axis as AxisLabel items, with a typed Add and indexer over the rebindable
 * list. At design time the attached editor opens a modal AxisLabelCollectionForm on the
 * collection. A cancelled dialog hands back the input collection, and OK hands back the form's
 * output collection. The form creates a default label for each add, names labels by their list
 * position and shows one icon for all of them.
 */
using System;

using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;

using System.ComponentModel;
using System.Drawing.Design;

using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace Xceed.Chart.Core
{
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable()]
	[Editor( typeof( AxisLabelCollectionEditor ), typeof( UITypeEditor ) )]
	public class AxisLabelCollection : RebindableArrayList
	{
		[EditorBrowsableAttribute( EditorBrowsableState.Never )]
		public AxisLabelCollection()
			: base( typeof( AxisLabel ) )
		{
		}

		/// <summary>
		/// Unlike AxisConstLineCollection.Add, this does not bind backpointers before adding.
		/// </summary>
		public AxisLabel Add()
		{
			// The label is made with its default settings, and the caller sets it up through the
			// returned reference.
			AxisLabel axisLabel = new AxisLabel();

			this.Add( axisLabel );

			return axisLabel;
		}

		public AxisLabel this[ int index ]
		{
			get
			{
				// The cast assumes the list holds only AxisLabel items, as set by the base
				// constructor's type.
				return (AxisLabel)base[ index ];
			}
			
			set
			{
				base[ index ] = value;
			}
		}
	}

	#region AxisLabelCollectionEditor class

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	internal class AxisLabelCollectionEditor : UITypeEditor
	{
		#region Methods
		
		// contstructor
		public AxisLabelCollectionEditor()
		{
			return;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			return UITypeEditorEditStyle.Modal;
		}	

		public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object inObj)
		{
			// True makes the form top level, as the other collection editors do.
			AxisLabelCollectionForm form = new AxisLabelCollectionForm(true);

			// load object to edit
			form.m_CollectionIn = (AxisLabelCollection)inObj;

			// On cancel the property keeps the object it already had.
			if (form.ShowDialog() == DialogResult.Cancel)
				return inObj;

			return form.m_CollectionOut;
		}
		
		#endregion // methods
	}

	#endregion // AxisLabelCollectionEditor class

	#region AxisLabelCollectionForm class

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	internal class AxisLabelCollectionForm : CollectionForm
	{
		#region Methods

		public AxisLabelCollectionForm(bool bTopLevel) : 
			base("Axis Label Collection Editor", bTopLevel)
		{
			// set tooltip for buttons
			m_sAddButtonTooltip = "Add Label";
			m_sDeleteButtonTooltip = "Delete Label";
		}

		/// <summary>
		/// The new label is returned for the base form to add to the collection.
		/// </summary>
		protected override Object OnAddButtonClicked()
		{
			AxisLabel label = new AxisLabel();
			
			return label;
		}

		/// <summary>
		/// The constructor adds no items, so this is an empty collection.
		/// </summary>
		protected override Object CreateCollection()
		{
			return new AxisLabelCollection();
		}

		protected override string GetObjectName(Object obj, int index)
		{
			// The name depends on the index, so it changes when earlier labels are removed.
			return "Label - "+index.ToString();
		}

		protected override int GetImageIndex(Object obj, int index)
		{
			// Every label gets this same icon, whatever the object or index.
			return (int)CollectionFormIcons.AxisLabel;
		}



		#endregion // methods
	}

	#endregion // AxisLabelCollectionForm
}
