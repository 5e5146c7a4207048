using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

namespace Xceed.Chart.Utilities
{
	/// <summary>
	/// Held by an object nested inside a history target (a fill effect inside a label, ...). The
	/// path names the fields that lead from the target to the nested object; the stub exists only
	/// while an object of the parent chain converts to an ObjectHistory.
	/// </summary>
	[Serializable,
	EditorBrowsable( EditorBrowsableState.Never )]
	public class NestedObjectHistoryStubHolder
	{
		public string[] m_NestedObjectPath;

		[NonSerialized]
		public NestedObjectHistoryStub m_Stub;

		public NestedObjectHistoryStubHolder()
		{
			m_NestedObjectPath = new string[ 0 ];
		}

		public bool IsStubValid
		{
			get
			{
				return m_Stub != null;
			}
		}

		public void RecreateStub( IRebindableParent parent )
		{
			m_Stub = null;
			if ( parent == null || !parent.CanConvertTo( typeof( ObjectHistory ) ) )
				return;

			ObjectHistory history = ( ObjectHistory )parent.ConvertTo( typeof( ObjectHistory ) );
			if ( history.m_Target != null )
				m_Stub = new NestedObjectHistoryStub( history, m_NestedObjectPath );
		}
	}

	/// <summary>
	/// Records changes of one nested object in the history of its target.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class NestedObjectHistoryStub
	{
		public ObjectHistory m_History;
		public object m_Target;
		private string[] m_Path;

		public NestedObjectHistoryStub( ObjectHistory history, string[] path )
		{
			m_History = history;
			m_Target = history.m_Target;
			m_Path = path;
		}

		/// <summary>
		/// Records the current value of one field of the nested object as an undo step.
		/// </summary>
		public void RecordField( string sField )
		{
			m_History.StartSingleTargetNestedBatch( m_Target, m_Path, sField );
			m_History.RecordNestedFieldChange( m_Target, m_Path, sField );
			m_History.EndBatch();
		}

		/// <summary>
		/// Records the field, then sets it to the new value.
		/// </summary>
		public void UpdateField( object oldValue, object newValue, string sField )
		{
			RecordField( sField );
			object nested = ObjectHistory.GetNestedObject( m_Target, m_Path );
			ObjectHistory.GetField( nested.GetType(), sField ).SetValue( nested, newValue );
			NotifyTargetAfterChange();
		}

		/// <summary>
		/// Records every field of the nested object as one undo step.
		/// </summary>
		public void RecordState()
		{
			object nested = ObjectHistory.GetNestedObject( m_Target, m_Path );
			m_History.StartSingleTargetNestedBatch( m_Target, m_Path, "State" );
			for ( Type type = nested.GetType(); type != null; type = type.BaseType )
			{
				foreach ( FieldInfo field in type.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
				{
					if ( !field.IsNotSerialized )
						m_History.RecordNestedFieldChange( m_Target, m_Path, field.Name );
				}
			}
			m_History.EndBatch();
		}

		public void NotifyTargetBeforeChange()
		{
			m_History.OnTargetChanging();
		}

		public void NotifyTargetAfterChange()
		{
			m_History.OnTargetChanged();
		}
	}

	/// <summary>
	/// The undo record of one target object: batches of field values taken before a change.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class ObjectHistory
	{
		public object m_Target;
		public ArrayList m_Batches;
		private ArrayList m_CurrentBatch;

		public event EventHandler TargetChanging;
		public event EventHandler TargetChanged;

		public ObjectHistory( object target )
		{
			m_Target = target;
			m_Batches = new ArrayList();
		}

		public void StartSingleTargetNestedBatch( object target, string[] path, string sDescription )
		{
			m_CurrentBatch = new ArrayList();
		}

		/// <summary>
		/// Keeps the present value of the field in the current batch.
		/// </summary>
		public void RecordNestedFieldChange( object target, string[] path, string sField )
		{
			object nested = GetNestedObject( target, path );
			FieldInfo field = GetField( nested.GetType(), sField );
			m_CurrentBatch.Add( new object[] { nested, field, field.GetValue( nested ) } );
		}

		public void EndBatch()
		{
			m_Batches.Add( m_CurrentBatch );
			m_CurrentBatch = null;
		}

		internal void OnTargetChanging()
		{
			if ( TargetChanging != null )
				TargetChanging( m_Target, EventArgs.Empty );
		}

		internal void OnTargetChanged()
		{
			if ( TargetChanged != null )
				TargetChanged( m_Target, EventArgs.Empty );
		}

		internal static object GetNestedObject( object target, string[] path )
		{
			object nested = target;
			foreach ( string sField in path )
			{
				nested = GetField( nested.GetType(), sField ).GetValue( nested );
			}
			return nested;
		}

		internal static FieldInfo GetField( Type type, string sField )
		{
			for ( ; type != null; type = type.BaseType )
			{
				FieldInfo field = type.GetField( sField, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly );
				if ( field != null )
					return field;
			}
			throw new ArgumentException( "No field " + sField );
		}
	}
}
