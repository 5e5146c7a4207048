using System;
using System.Globalization;
using System.Reflection;

namespace Xceed.Chart.Server
{
	/// <summary>
	/// Binds the reflection calls the control makes on itself by name (reading an event's delegate
	/// field, calling an OnInvoke method with the indices of a posted-back chart element); the
	/// choices are those of the default binder.
	/// </summary>
	internal class ChartEventBinder : Binder
	{
		public override FieldInfo BindToField( BindingFlags bindingAttr, FieldInfo[] match, object value, CultureInfo culture )
		{
			return Type.DefaultBinder.BindToField( bindingAttr, match, value, culture );
		}

		public override MethodBase BindToMethod( BindingFlags bindingAttr, MethodBase[] match, ref object[] args, ParameterModifier[] modifiers, CultureInfo culture, string[] names, out object state )
		{
			return Type.DefaultBinder.BindToMethod( bindingAttr, match, ref args, modifiers, culture, names, out state );
		}

		public override object ChangeType( object value, Type type, CultureInfo culture )
		{
			return Type.DefaultBinder.ChangeType( value, type, culture );
		}

		public override void ReorderArgumentArray( ref object[] args, object state )
		{
			Type.DefaultBinder.ReorderArgumentArray( ref args, state );
		}

		public override MethodBase SelectMethod( BindingFlags bindingAttr, MethodBase[] match, Type[] types, ParameterModifier[] modifiers )
		{
			return Type.DefaultBinder.SelectMethod( bindingAttr, match, types, modifiers );
		}

		public override PropertyInfo SelectProperty( BindingFlags bindingAttr, PropertyInfo[] match, Type returnType, Type[] indexes, ParameterModifier[] modifiers )
		{
			return Type.DefaultBinder.SelectProperty( bindingAttr, match, returnType, indexes, modifiers );
		}
	}
}
