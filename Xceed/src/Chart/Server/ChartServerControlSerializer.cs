/*
 * Generates design-time code for ChartServerControl by wrapping the serializer registered for the
 * control's base type. Deserialize hands the code straight to that serializer. Serialize lets it
 * emit the usual statements, then appends up to two statements on the control's
 * DataBindingManager: an EnableDataBinding assignment and an AddDataSources call that lists the
 * data components of the container.
 */
using System.CodeDom;
using System.ComponentModel.Design.Serialization;

using System.Web.UI;

using System.Collections;

using System.Data.Common;
using System.Data;

namespace Xceed.Chart.Server
{
	/// <summary>
	/// CodeDom serialization of the chart server control.
	/// </summary>
	internal class ChartServerControlSerializer : CodeDomSerializer
	{
		public override object Deserialize(IDesignerSerializationManager manager, object codeDomObject)
		{
			// The lookup uses BaseType rather than ChartServerControl, so it does not resolve to a
			// serializer for this control type, and the standard work is delegated.
			CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer( typeof(ChartServerControl).BaseType, typeof(CodeDomSerializer)); 
			
			return baseSerializer.Deserialize(manager, codeDomObject);
		}	

		public override object Serialize(IDesignerSerializationManager manager, object value)
		{
			CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer( typeof(ChartServerControl).BaseType, typeof(CodeDomSerializer)); 
			
			object codeObject = baseSerializer.Serialize(manager, value);
			
			// Any other result is returned unchanged, without the data-binding statements.
			if (!(codeObject is CodeStatementCollection))
				return codeObject;

			CodeStatementCollection statements = (CodeStatementCollection)codeObject;
			
			//get this
			CodeExpression exp = SerializeToReferenceExpression(manager, value);

			if (exp == null)
				return codeObject; 

			CodePropertyReferenceExpression prop = 
				new CodePropertyReferenceExpression(exp, "DataBindingManager");

			if (prop != null)
			{
				// Only a false value emits a statement; when data binding is enabled, nothing is
				// added.
				bool enabled = ((ChartServerControl)value).DataBindingManager.EnableDataBinding;

				// do the enabling
				if (enabled == false)
				{
					CodePropertyReferenceExpression editExp = 
						new CodePropertyReferenceExpression(prop, "EnableDataBinding");

					CodeAssignStatement assignStatement = 
						new CodeAssignStatement(editExp, new CodePrimitiveExpression(false));

					statements.Add(assignStatement);
				}

				CodeExpression[] dataSources = GetDataSources( ((ChartServerControl)value ));
				if (dataSources.Length > 0)
				{
					// For a container holding dataSet1 and adapter1, this yields
					// DataBindingManager.AddDataSources(new object[] { dataSet1, adapter1 }) on
					// the control.
					CodeExpression[] methodParameters = new CodeExpression[1] { new CodeArrayCreateExpression(typeof(object), dataSources) };

					CodeMethodInvokeExpression assignStatement = 
						new CodeMethodInvokeExpression( prop, "AddDataSources", methodParameters);

					statements.Add(assignStatement);
				}
			}

			return codeObject;		
		}

		private CodeExpression[] GetDataSources(Control control)
		{
			System.ComponentModel.IContainer cnt = control.Site.Container;

			ArrayList returnArray = new ArrayList();

			foreach (System.ComponentModel.IComponent component in cnt.Components)
			{
				// Only DataSet and DbDataAdapter components qualify, and each is referenced as a
				// variable by its site name; an empty result skips the AddDataSources call.
				if (component is System.Data.DataSet || component is System.Data.Common.DbDataAdapter)
					returnArray.Add(new CodeVariableReferenceExpression(component.Site.Name));
			}

			return (CodeExpression[])returnArray.ToArray(typeof(CodeExpression));
		}
	}
}
