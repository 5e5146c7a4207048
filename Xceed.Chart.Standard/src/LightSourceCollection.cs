using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;

namespace Xceed.Chart.Standard
{
	internal class LightSourceCollectionEditor : System.Drawing.Design.UITypeEditor
	{
		public LightSourceCollectionEditor():base()
		{
		}

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return System.Drawing.Design.UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object inObj)
		{
			// The form edits m_CollectionIn and builds a separate m_CollectionOut.
			LightSourceCollectionForm form = new LightSourceCollectionForm( true );
			
			form.m_CollectionIn = (LightSourceCollection)inObj;
			// On Cancel the incoming collection is returned, so the property keeps its old value.
			// Any other result replaces it with m_CollectionOut.
			if( form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
				return inObj;
			else
				return form.m_CollectionOut;
		}					
	}

	/// <summary>
	/// Represents a collection of LightSource objects.
	/// A LightSourceCollection can be iterated over using a foreach construct to access all
	/// the LightSource objects it holds.
	/// </summary>
	[ClassInterface (ClassInterfaceType.AutoDual),
	 Serializable,
	 Editor( typeof(Xceed.Chart.Standard.LightSourceCollectionEditor),typeof(System.Drawing.Design.UITypeEditor) )]
	public class LightSourceCollection : ArrayList
	{
		/// <summary>
		/// Empty constructor.
		/// This constructor will create the light source collection.
		/// </summary>
		public LightSourceCollection() : base()
		{
		}

		/// <summary>
		/// Returns a clone of the LightSourceCollection object
		/// </summary>
		override public object Clone()
		{
			LightSourceCollection copy = new LightSourceCollection();
			// This is a deep copy, so editing a cloned light leaves the original alone. An item
			// that is not a LightSource, added through ArrayList.Add(object), makes the cast
			// throw.
			foreach(LightSource l in this)
				copy.Add((LightSource)l.Clone());
			return copy;
		}

		/// <summary>
		/// Adds a LightSource object to the LightSourceCollection.
		/// </summary>
		/// <param name="lightSource">The LightSource object to add to the LightSourceCollection.</param>
		public void Add(LightSource lightSource)
		{
			base.Add(lightSource);
		}

		[System.Runtime.CompilerServices.IndexerName("Item")]
		public LightSource this[int Index]
		{
			get
			{
				// This indexer is read-only. Writes go through the ArrayList indexer, which
				// accepts any object.
				return (LightSource)(base[Index]);
			}
		}
	}
}
