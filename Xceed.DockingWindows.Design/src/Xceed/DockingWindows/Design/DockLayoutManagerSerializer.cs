/*
 * Writes and reads the designer code for DockLayoutManager. Serialize first lets the serializer
 * registered for the component's base type emit its usual statements. It then appends a comment
 * block with the component's name and a call to Initialize with the DockHost and ClientHost
 * values, since both designer properties are hidden from normal serialization. Deserialize hands
 * the code back to that same base serializer.
 */
using System;
using System.CodeDom;
using System.ComponentModel.Design.Serialization;

namespace Xceed.DockingWindows.Design
{
	internal class DockLayoutManagerSerializer : CodeDomSerializer
	{
		public DockLayoutManagerSerializer()
		{
		}

		public override object Serialize(
			IDesignerSerializationManager manager,
			object value )
		{
			CodeDomSerializer baseSerializer = ( CodeDomSerializer )manager.GetSerializer(
				typeof( DockLayoutManager ).BaseType,
				typeof( CodeDomSerializer ) );

			CodeStatementCollection statements = baseSerializer.Serialize( manager, value ) as CodeStatementCollection ;
			if( statements == null )
			{
				throw new ApplicationException( "An unexpected error occurred in the code serializer for the DockLayoutManager: the base serializer did not return a CodeStatementCollection instance." );
			}

			DockLayoutManager dockLayoutManager = value as DockLayoutManager ;
			if( dockLayoutManager == null )
			{
				throw new ApplicationException( "An unexpected error occurred in the code serializer for the DockLayoutManager: the object being serialized is not a DockLayoutManager instance." );
			}

			CodeExpression managerReferenceExpression = base.SerializeToReferenceExpression( manager, dockLayoutManager ) ;

			// Both values are read through the designer's descriptors, so a null ClientHost
			// becomes a null literal in the emitted call.
			CodeExpression dockHostExpression =
				base.SerializeToExpression( manager, DockLayoutManagerDesigner.DockHostProperty.GetValue( dockLayoutManager ) );

			CodeExpression clientHostExpression =
				base.SerializeToExpression( manager, DockLayoutManagerDesigner.ClientHostProperty.GetValue( dockLayoutManager ) );

			statements.Add( new CodeCommentStatement( string.Empty ) );
			statements.Add( new CodeCommentStatement( manager.GetName( dockLayoutManager ) ) );
			statements.Add( new CodeCommentStatement( string.Empty ) );

			// For a component named dockLayoutManager1 on a form with ClientHost panel1, this
			// appends a statement like dockLayoutManager1.Initialize(this, panel1) after the three
			// comment lines.
			statements.Add(
				new CodeMethodInvokeExpression(
					managerReferenceExpression,
					InitializeMethodName,
					dockHostExpression,
					clientHostExpression ) ) ;

			return statements ;
		}

		public override object Deserialize(
			IDesignerSerializationManager manager,
			object codeObject )
		{
			CodeDomSerializer baseSerializer = ( CodeDomSerializer )manager.GetSerializer(
				typeof( DockLayoutManager ).BaseType,
				typeof( CodeDomSerializer ) );

			return
				baseSerializer.Deserialize( manager, codeObject ) as DockLayoutManager ;
		}

		private const string InitializeMethodName = "Initialize" ;
	}
}
