using System;
using System.Collections;
using System.Globalization;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Xceed.Chart.Utilities
{
	/// <summary>
	/// Marks a non-serialized field whose object still belongs to its owner: the replicator copies it
	/// and passes rebinding on to it, as it does for serialized fields.
	/// </summary>
	[AttributeUsage( AttributeTargets.Field ),
	EditorBrowsable( EditorBrowsableState.Never )]
	public sealed class ChildFieldAttribute : Attribute
	{
	}

	/// <summary>
	/// Copies objects and walks their child fields through reflection. The fields it follows are the
	/// serialized ones and those marked with ChildFieldAttribute; other non-serialized fields are
	/// back pointers or caches that UpdateBackpointers and CreateNonSerializedObjects set again.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class ReflectorReplicator
	{
		private Hashtable m_Copies;

		public ReflectorReplicator()
		{
			m_Copies = new Hashtable( new IdentityComparer() );
		}

		/// <summary>
		/// Returns a deep copy of obj. An object reached twice is copied once, so shared references
		/// and reference loops keep their shape in the copy.
		/// </summary>
		public object Replicate( object obj )
		{
			m_Copies.Clear();
			return Copy( obj );
		}

		/// <summary>
		/// Passes parent on to every rebindable child of obj.
		/// </summary>
		public void UpdateBackpointers( object obj, IRebindableParent parent )
		{
			foreach ( IRebindable child in GetChildren( obj ) )
			{
				child.UpdateBackpointers( parent );
			}
		}

		public void ClearBackpointers( object obj )
		{
			foreach ( IRebindable child in GetChildren( obj ) )
			{
				child.ClearBackpointers();
			}
		}

		public void CreateNonSerializedObjects( object obj )
		{
			foreach ( IRebindable child in GetChildren( obj ) )
			{
				child.CreateNonSerializedObjects();
			}
		}

		private static ArrayList GetChildren( object obj )
		{
			ArrayList children = new ArrayList();
			for ( Type type = obj.GetType(); type != null && !IsFrameworkType( type ); type = type.BaseType )
			{
				foreach ( FieldInfo field in type.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
				{
					if ( !IsChildField( field ) )
						continue;
					IRebindable child = field.GetValue( obj ) as IRebindable;
					if ( child != null && child != obj && !children.Contains( child ) )
						children.Add( child );
				}
			}
			return children;
		}

		private static bool IsChildField( FieldInfo field )
		{
			return !field.IsNotSerialized || field.IsDefined( typeof( ChildFieldAttribute ), false );
		}

		private static bool IsFrameworkType( Type type )
		{
			string sName = type.Assembly.GetName().Name;
			return sName == "mscorlib" || sName == "System" || sName.StartsWith( "System." ) || sName.StartsWith( "Microsoft." );
		}

		private object Copy( object obj )
		{
			if ( obj == null )
				return null;

			Type type = obj.GetType();
			// values, immutable objects and cultures (which Mono cannot clone once deserialized) are shared
			if ( type.IsValueType || obj is string || obj is Type || obj is MemberInfo || obj is Delegate || obj is CultureInfo )
				return obj;

			object copy = m_Copies[ obj ];
			if ( copy != null )
				return copy;

			if ( obj is Array )
			{
				Array source = ( Array )obj;
				Array target = ( Array )source.Clone();
				m_Copies[ obj ] = target;
				if ( source.Rank == 1 && !type.GetElementType().IsValueType )
				{
					for ( int i = 0; i < source.Length; i++ )
						target.SetValue( Copy( source.GetValue( i ) ), i );
				}
				return target;
			}

			if ( IsFrameworkType( type ) && !( obj is ArrayList ) )
			{
				if ( obj is Hashtable )
				{
					Hashtable table = new Hashtable();
					m_Copies[ obj ] = table;
					foreach ( DictionaryEntry entry in ( Hashtable )obj )
						table[ Copy( entry.Key ) ] = Copy( entry.Value );
					return table;
				}
				// fonts, images, pens, formats: their own copy; anything else is shared
				copy = obj is ICloneable ? ( ( ICloneable )obj ).Clone() : obj;
				m_Copies[ obj ] = copy;
				return copy;
			}

			copy = FormatterServices.GetUninitializedObject( type );
			m_Copies[ obj ] = copy;
			for ( ; type != null; type = type.BaseType )
			{
				foreach ( FieldInfo field in type.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
				{
					object value = field.GetValue( obj );
					if ( IsChildField( field ) )
						field.SetValue( copy, Copy( value ) );
					else if ( field.FieldType.IsValueType )
						field.SetValue( copy, value );
				}
			}
			return copy;
		}

		private sealed class IdentityComparer : IEqualityComparer
		{
			bool IEqualityComparer.Equals( object x, object y )
			{
				return ReferenceEquals( x, y );
			}

			int IEqualityComparer.GetHashCode( object obj )
			{
				return RuntimeHelpers.GetHashCode( obj );
			}
		}
	}
}
