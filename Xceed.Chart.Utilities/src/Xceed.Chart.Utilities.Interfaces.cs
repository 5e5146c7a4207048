/*
 * Declares contracts hidden from editor browsing. They cover a change callback, a parent/child
 * rebinding protocol in which a child holds a back-reference to an IRebindableParent that can be
 * asked to convert itself to another type, and a hook that supplies a UserControlBase panel.
 */
using System;
using System.ComponentModel;

namespace Xceed.Chart.Utilities
{
	[EditorBrowsable( EditorBrowsableState.Never )]
	public interface IArrayListCallback
	{
		[EditorBrowsable( EditorBrowsableState.Never )]
		void OnChange();
	}

	[EditorBrowsable( EditorBrowsableState.Never )]
	public interface IRebindable
	{
		/// <summary>
		/// The parent passed here is the one the implementer re-attaches its back-references to.
		/// ClearBackpointers is the matching step that detaches them.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		void UpdateBackpointers( IRebindableParent parent );

		[EditorBrowsable( EditorBrowsableState.Never )]
		void ClearBackpointers();

		[EditorBrowsable( EditorBrowsableState.Never )]
		void CreateNonSerializedObjects();
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		IRebindableParent GetParent();

		[EditorBrowsable( EditorBrowsableState.Never )]
        void SetParent( IRebindableParent parent );
	}

	[EditorBrowsable( EditorBrowsableState.Never )]
	public interface IRebindableParent
	{
		/// <summary>
		/// Callers can test this before calling ConvertTo with the same type.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		bool CanConvertTo( Type parentType );	
		
		[EditorBrowsable( EditorBrowsableState.Never )]
		object ConvertTo( Type parentType );	
	}

	[EditorBrowsable( EditorBrowsableState.Never )]
	public interface IUserControlSupport
	{
		UserControlBase GetUserControl();
	}

}
