using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// What a drag operation is told about a mouse event: the device it happened on and the
	/// event's arguments (a MouseEventArgs for the mouse events).
	/// </summary>
	public struct EventDescription
	{
		public GraphicsDeviceBase m_Device;
		public EventArgs m_EventArgs;

		public EventDescription( GraphicsDeviceBase device, EventArgs eventArgs )
		{
			m_Device = device;
			m_EventArgs = eventArgs;
		}
	}

	/// <summary>
	/// Base of the mouse operations of a chart control. The control's InteractivityOperations
	/// starts a drag when its mouse button goes down, passes the moves on while it lasts and ends
	/// it when the button goes up; Escape cancels it. The base keeps only the drag state.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable]
	public abstract class DragOperation : ICloneable, IRebindable
	{
		/// <summary>
		/// The mouse button that drags.
		/// </summary>
		protected internal MouseButtons m_nMouseDragButton;

		/// <summary>
		/// True between OnBeginDrag and OnEndDrag or CancelOperation.
		/// </summary>
		[NonSerialized]
		protected internal bool m_bProcessing;

		[NonSerialized]
		protected IRebindableParent m_Parent;

		protected DragOperation()
		{
			m_nMouseDragButton = MouseButtons.Left;
			m_bProcessing = false;
		}

		public object Clone()
		{
			ReflectorReplicator r = new ReflectorReplicator();
			DragOperation operation = ( DragOperation )r.Replicate( this );
			operation.m_Parent = m_Parent;
			return operation;
		}

		/// <summary>
		/// The device of the control the operation belongs to, or null when it belongs to none.
		/// </summary>
		protected GraphicsDeviceBase GetDevice()
		{
			if ( m_Parent == null || !m_Parent.CanConvertTo( typeof( GraphicsDeviceBase ) ) )
				return null;

			return ( GraphicsDeviceBase )m_Parent.ConvertTo( typeof( GraphicsDeviceBase ) );
		}

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual void OnBeginDrag( ref EventDescription eventDescription )
		{
			m_bProcessing = true;
		}

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual void OnDoDrag( ref EventDescription eventDescription )
		{
		}

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual void OnEndDrag( ref EventDescription eventDescription )
		{
			m_bProcessing = false;
		}

		/// <summary>
		/// Stops the drag without applying it.
		/// </summary>
		public virtual void CancelOperation()
		{
			m_bProcessing = false;
		}

		/// <summary>
		/// Draws what the operation shows over the chart while it drags; the base draws nothing.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual void Render( GraphicsDeviceBase device )
		{
		}

		#region IRebindable

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ClearBackpointers()
		{
			m_Parent = null;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void CreateNonSerializedObjects()
		{
			ReflectorReplicator r = new ReflectorReplicator();
			r.CreateNonSerializedObjects( this );
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void SetParent( IRebindableParent parent )
		{
			m_Parent = parent;
		}

		#endregion
	}
}
