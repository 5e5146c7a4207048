using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The mouse operations of a chart control. The control's device hands its mouse events
	/// and keys to this list, which runs the drag of each operation whose button is pressed.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
	public class InteractivityOperationsCollection : RebindableArrayList
	{
		[EditorBrowsable( EditorBrowsableState.Never )]
		public InteractivityOperationsCollection()
			: base( typeof( DragOperation ) )
		{
		}

		private bool IsDragging()
		{
			foreach ( DragOperation operation in this )
			{
				if ( operation.m_bProcessing )
					return true;
			}
			return false;
		}

		/// <summary>
		/// Starts the drag of every operation that drags with the pressed button, unless a drag
		/// is already running.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void OnMouseDown( GraphicsDeviceBase device, MouseEventArgs e )
		{
			if ( IsDragging() )
				return;

			foreach ( DragOperation operation in this )
			{
				if ( operation.m_nMouseDragButton != e.Button )
					continue;

				EventDescription eventDescription = new EventDescription( device, e );
				operation.OnBeginDrag( ref eventDescription );
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void OnMouseMove( GraphicsDeviceBase device, MouseEventArgs e )
		{
			foreach ( DragOperation operation in this )
			{
				if ( !operation.m_bProcessing )
					continue;

				EventDescription eventDescription = new EventDescription( device, e );
				operation.OnDoDrag( ref eventDescription );
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void OnMouseUp( GraphicsDeviceBase device, MouseEventArgs e )
		{
			foreach ( DragOperation operation in this )
			{
				if ( !operation.m_bProcessing || operation.m_nMouseDragButton != e.Button )
					continue;

				EventDescription eventDescription = new EventDescription( device, e );
				operation.OnEndDrag( ref eventDescription );
			}
		}

		/// <summary>
		/// Draws the overlay of the running drags, after the chart.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void Render( GraphicsDeviceBase device )
		{
			foreach ( DragOperation operation in this )
			{
				if ( operation.m_bProcessing )
					operation.Render( device );
			}
		}

		/// <summary>
		/// Escape cancels the running drags; true when there was one to cancel.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ProcessDialogKey( Keys keys )
		{
			if ( keys != Keys.Escape )
				return false;

			bool bCancelled = false;
			foreach ( DragOperation operation in this )
			{
				if ( operation.m_bProcessing )
				{
					operation.CancelOperation();
					bCancelled = true;
				}
			}
			return bCancelled;
		}
	}

	/// <summary>
	/// Editor of a control's interactivity operations: adds the data zoom and data pan tools,
	/// deletes operations and edits their properties.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	[ToolboxItem( false )]
	public class InteractivityOperationsCollectionForm : CollectionForm
	{
		private System.Windows.Forms.ToolBarButton AddDataZoomButton;
		private System.Windows.Forms.ToolBarButton AddDataPanButton;

		public InteractivityOperationsCollectionForm( bool bTopLevel )
			: base( "Interactivity Operations Collection Editor", bTopLevel )
		{
			m_bHasAddButton = false;
			m_sDeleteButtonTooltip = "Delete Operation";

			AddDataZoomButton = new System.Windows.Forms.ToolBarButton();
			AddDataZoomButton.ImageIndex = ( int )CollectionFormToolbarIcons.Add;
			AddDataZoomButton.ToolTipText = "Add Data Zoom Tool";
			AddDataPanButton = new System.Windows.Forms.ToolBarButton();
			AddDataPanButton.ImageIndex = ( int )CollectionFormToolbarIcons.Add;
			AddDataPanButton.ToolTipText = "Add Data Pan Tool";
		}

		protected override object CreateCollection()
		{
			return new InteractivityOperationsCollection();
		}

		protected override string GetObjectName( object obj, int index )
		{
			return obj.GetType().Name + " - " + index.ToString();
		}

		/// <summary>
		/// The control's own drag operations are told apart by their type names, as this
		/// assembly does not know their types.
		/// </summary>
		protected override int GetImageIndex( object obj, int index )
		{
			if ( obj is DataZoomTool )
				return ( int )CollectionFormIcons.DataZoom;
			if ( obj is DataPanTool )
				return ( int )CollectionFormIcons.DataPan;

			string sName = obj.GetType().Name;
			if ( sName.StartsWith( "Trackball" ) )
				return ( int )CollectionFormIcons.Trackball;
			if ( sName.StartsWith( "Zoom" ) )
				return ( int )CollectionFormIcons.ZoomInOut;
			if ( sName.StartsWith( "Offset" ) )
				return ( int )CollectionFormIcons.Offset;

			return ( int )CollectionFormIcons.Event;
		}

		protected override int GetCustomButtonCount()
		{
			return 2;
		}

		protected override void AddCustomButtonsToToolbar()
		{
			ToolBar.Buttons.AddRange( new ToolBarButton[] { AddDataZoomButton } );
			ToolBar.Buttons.AddRange( new ToolBarButton[] { AddDataPanButton } );
		}

		protected override void OnCustomButtonClicked( object sender, ToolBarButtonClickEventArgs e )
		{
			if ( e.Button == AddDataZoomButton )
				m_Collection.Add( new DataZoomTool() );
			else if ( e.Button == AddDataPanButton )
				m_Collection.Add( new DataPanTool() );

			RebuildView();
			SelectObject( m_Collection.Count - 1 );
		}
	}
}
