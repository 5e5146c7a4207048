/*
 * Adapts the shared collection editor form to light sources. The base form calls these overrides
 * to create an empty LightSourceCollection, make a default LightSource for each Add click, label
 * each entry by its position and choose its icon. No custom toolbar buttons are added, so the
 * custom-button hooks stay empty.
 */
using System;
using System.ComponentModel;
using System.Resources;

namespace Xceed.Chart.Standard
{
	internal class LightSourceCollectionForm : CollectionForm
	{
		public LightSourceCollectionForm( bool bTopLevel ) : base( "Light Source Collection Editor", bTopLevel )
		{
			m_sAddButtonTooltip = "Add Light Source"; 
			m_sDeleteButtonTooltip = "Delete Light Source" ;
		}

		override protected Object OnAddButtonClicked()
		{
			LightSource lightSource = new LightSource();
			return lightSource;
		}

		override protected Object CreateCollection()
		{
			return new LightSourceCollection();
		}

		override protected string GetObjectName( Object obj, int index )
		{
			return "Light source - " + index.ToString();
		}

		override protected int GetImageIndex( Object obj, int index )
		{
			return (int)CollectionFormIcons.LightSource;
		}

		override protected int GetCustomButtonCount()
		{
			return 0;// no custom buttons
		}

		override protected void AddCustomButtonsToToolbar()
		{
		}
	
		override protected void OnCustomButtonClicked(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
		}
	}
}
