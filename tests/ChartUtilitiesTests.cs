/*
 * Tests the chart utilities: deep copying of a rebindable object graph, setting and clearing
 * parent back-pointers through child fields and list items, a typed list that converts what it
 * stores, and custom formatting that follows a culture. Node is the sample graph type, and each
 * test builds its own instances.
 */
using System;
using System.Collections;
using Xceed.Chart.Utilities;
using Xunit;

public class ChartUtilitiesTests
{
	[Serializable]
	class Node : IRebindable, IRebindableParent
	{
		public string m_sName;
		public int[] m_Values;
		public Node m_Child;
		public Node m_Shared;
		[NonSerialized] public IRebindableParent m_Parent;
		[NonSerialized] public ArrayList m_Cache;
		/// <summary>
		/// Marked NonSerialized yet tagged ChildField; the first test shows it is still copied
		/// deeply, and the second shows it still gets its parent.
		/// </summary>
		[NonSerialized, ChildField] public Node m_Helper;

		/// <summary>
		/// Sets its own parent first, then has the replicator point the back-pointers of this
		/// node's children at this node.
		/// </summary>
		public void UpdateBackpointers( IRebindableParent parent ) { m_Parent = parent; new ReflectorReplicator().UpdateBackpointers( this, this ); }
		public void ClearBackpointers() { m_Parent = null; new ReflectorReplicator().ClearBackpointers( this ); }
		public void CreateNonSerializedObjects() { }
		public IRebindableParent GetParent() { return m_Parent; }
		public void SetParent( IRebindableParent parent ) { m_Parent = parent; }
		/// <summary>
		/// Climbs the parent chain until some level is an instance of t, so a Node asked about
		/// typeof(Node) answers for itself; a chain that ends in null gives false here and null
		/// from ConvertTo.
		/// </summary>
		public bool CanConvertTo( Type t ) { return t.IsInstanceOfType( this ) || ( m_Parent != null && m_Parent.CanConvertTo( t ) ); }
		public object ConvertTo( Type t ) { return t.IsInstanceOfType( this ) ? this : m_Parent == null ? null : m_Parent.ConvertTo( t ); }
	}

	[Fact]
	public void ReplicateCopiesStateDeeplyAndLeavesBackPointersOut()
	{
		Node root = new Node { m_sName = "root", m_Values = new[] { 1, 2 }, m_Cache = new ArrayList() };
		root.m_Child = new Node { m_sName = "child", m_Parent = root };
		root.m_Shared = root.m_Child;
		root.m_Helper = new Node { m_sName = "helper" };
		// With m_Shared this gives the child two paths and closes a cycle, so the copy must keep
		// shared references and must not recurse without end.
		root.m_Child.m_Shared = root; // loop back to the root

		Node copy = (Node)new ReflectorReplicator().Replicate( root );

		Assert.NotSame( root, copy );
		Assert.Equal( "root", copy.m_sName );
		Assert.Equal( new[] { 1, 2 }, copy.m_Values );
		Assert.NotSame( root.m_Values, copy.m_Values );
		Assert.NotSame( root.m_Child, copy.m_Child );
		Assert.Equal( "child", copy.m_Child.m_sName );
		Assert.Same( copy.m_Child, copy.m_Shared );
		Assert.Same( copy, copy.m_Child.m_Shared );
		Assert.Null( copy.m_Child.m_Parent );
		Assert.Null( copy.m_Cache );
		Assert.Equal( "helper", copy.m_Helper.m_sName );
		Assert.NotSame( root.m_Helper, copy.m_Helper );

		copy.m_Values[ 0 ] = 9;
		Assert.Equal( 1, root.m_Values[ 0 ] );
	}

	[Fact]
	public void RebindingReachesChildFieldsAndListItems()
	{
		Node root = new Node();
		root.m_Child = new Node();
		root.m_Helper = new Node();
		RebindableArrayList list = new RebindableArrayList( typeof( Node ) );
		list.Parent = root;
		Node item = new Node();
		list.Add( item );

		root.UpdateBackpointers( null );
		Assert.Same( root, root.m_Child.m_Parent );
		Assert.Same( root, root.m_Helper.m_Parent );
		Assert.Same( list, item.m_Parent );
		// The item's parent is the list, and the list converts to Node by handing back root, its
		// Parent.
		Assert.Same( root, list.ConvertTo( typeof( Node ) ) );

		root.ClearBackpointers();
		Assert.Null( root.m_Child.m_Parent );
	}

	[Fact]
	public void TypedArrayListConvertsToItsTypeAndRefusesOthers()
	{
		TypedArrayList list = new TypedArrayList( "Steps", typeof( double ) );
		list.Add( 3 );
		// An int, a float and a string all go in as double: 3 becomes 3.0, 1.5f becomes 1.5 and
		// "2" becomes 2.0, so the minimum is 1.5 and the maximum is 3.0.
		list.AddRange( new object[] { 1.5f, "2" } );
		Assert.IsType<double>( list[ 0 ] );
		Assert.Equal( 1.5, list.GetMinValueDbl() );
		Assert.Equal( 3.0, list.GetMaxValueDbl() );
		Assert.Throws<ArgumentException>( () => list.Add( new object() ) );
		Assert.IsType<TypedArrayList>( list.Clone() );

		TypedArrayList ints = new TypedArrayList( typeof( int ) );
		ints.Add( 4 ); ints.Add( 7 );
		Assert.Equal( 1, ints.FindInt( 7 ) );
		Assert.Equal( -1, ints.FindInt( 5 ) );
	}

	[Fact]
	public void CustomFormatsFollowTheCultureSetting()
	{
		ValueFormatting formatting = new ValueFormatting();
		formatting.CultureInfo = new System.Globalization.CultureInfo( "de-DE" );
		formatting.Format = ValueFormat.CustomNumber;
		formatting.CustomFormat = "#,##0.00";
		// de-DE groups thousands with a dot and writes the decimal part after a comma, so 1234.5
		// becomes 1.234,50.
		Assert.Equal( "1.234,50", formatting.FormatValue( 1234.5 ) );

		formatting.Format = ValueFormat.CustomDateTime;
		formatting.CustomFormat = "MMMM";
		// The number 1.0 is read as a date in December, and MMMM writes the month's full name in
		// German.
		Assert.Equal( "Dezember", formatting.FormatValue( 1.0 ) );
	}
}
