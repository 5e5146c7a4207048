/*
 * Describes how empty data points look: a mode, markers (visible by default), a fill effect and
 * line properties. It takes part in rebinding through IRebindable. m_Parent is not serialized, so
 * after deserialization it stays null until UpdateBackpointers or SetParent supplies it. Clone
 * replicates the object, then re-attaches the copy to the original's parent when there is one.
 */
namespace Xceed.Chart.Core
{


using System;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

/// <summary>
/// Serializable appearance settings that link back to their owner through m_Parent.
/// </summary>
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
[Serializable()]
public class EmptyDataPointsAppearance : ICloneable,
										 IRebindable
{
#region Fields

// properties
internal Markers m_Markers;
/// <summary>
/// The selected mode decides which of the markers, fill effect and line properties apply, as the
/// property descriptions state.
/// </summary>
internal EmptyDataPointsAppearanceMode m_Mode;
internal FillEffect m_FillEffect;
internal LineProperties m_LineProps;

// hierarchy
[NonSerialized()]
internal Xceed.Chart.Utilities.IRebindableParent m_Parent;

#endregion

#region Construction / Destruction

/// <summary>
/// Members are created before CreateNonSerializedObjects runs. This lets the replicator pass see
/// them, the same way as after deserialization.
/// </summary>
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)] 
	public EmptyDataPointsAppearance()
	{
		this.m_Markers = new Markers();
		this.m_Markers.Visible = true;
		this.m_Mode = EmptyDataPointsAppearanceMode.Normal;
		this.m_FillEffect = new FillEffect();
		this.m_LineProps = new LineProperties();

		CreateNonSerializedObjects();
	}
#endregion

#region IRebindable Interface

	/// <summary>
	/// See <see cref="Xceed.Chart.Utilities.IRebindable"/> for more information.
	/// </summary>
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)] 
	public virtual void UpdateBackpointers(Xceed.Chart.Utilities.IRebindableParent parent)
	{
		// The parent is stored here first. Then ReflectorReplicator passes it down to this
		// object's members.
		this.m_Parent = parent;

		ReflectorReplicator rr = new ReflectorReplicator();
		rr.UpdateBackpointers(this, parent);
	}

	/// <summary>
	/// See <see cref="Xceed.Chart.Utilities.IRebindable"/> for more information.
	/// </summary>
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)] 
	public virtual void CreateNonSerializedObjects()
	{
		ReflectorReplicator rr = new ReflectorReplicator();
		rr.CreateNonSerializedObjects(this);
	}

	/// <summary>
	/// See <see cref="Xceed.Chart.Utilities.IRebindable"/> for more information.
	/// </summary>
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)] 
	public virtual void ClearBackpointers()
	{
		// Clears only this object's link. Members are not visited.
		this.m_Parent = null;
	}

	/// <summary>
	/// See <see cref="Xceed.Chart.Utilities.IRebindable"/> for more information.
	/// </summary>
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)] 
	public virtual IRebindableParent GetParent()
	{
		return this.m_Parent;
	}

	/// <summary>
	/// See <see cref="Xceed.Chart.Utilities.IRebindable"/> for more information.
	/// </summary>
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)] 
	public virtual void SetParent(Xceed.Chart.Utilities.IRebindableParent parent)
	{
		this.m_Parent = parent;
	}

#endregion IRebindable Interface

#region ICloneable Interface

	/// <summary>
	/// See <see cref="ICloneable"/> for more information.
	/// </summary>
	public object Clone()
	{
		// After Replicate, the copy is explicitly re-pointed at the original's parent. A
		// parentless original yields a parentless copy.
		ReflectorReplicator rr = new ReflectorReplicator();
		EmptyDataPointsAppearance cRes = (EmptyDataPointsAppearance) rr.Replicate(this);

		if(this.m_Parent != null)
			cRes.UpdateBackpointers(this.m_Parent);

		return cRes;
	}
#endregion ICloneable Interface

#region Properties 

	[System.ComponentModel.DefaultValue(EmptyDataPointsAppearanceMode.Normal)]
	[System.ComponentModel.Description("Specifies the way in which empty data points are visualized")]
	[System.ComponentModel.Category("Empty Data Points Appearance")]
	public EmptyDataPointsAppearanceMode Mode
	{
		get
		{
			return this.m_Mode;
		}
		set
		{

			// Stored as given, with no validation or notification.
			this.m_Mode=value;
	}
	}

	[System.ComponentModel.Description("Controls the appearance of the empty data points markers when the Mode is set to Marker")]
	[System.ComponentModel.Category("Empty Data Points Appearance")]
	public Markers Markers
	{
		get
		{
			return this.m_Markers;
		}
		set
		{

			// Replaces the reference directly. No UpdateBackpointers call is made on the new
			// object.
			this.m_Markers=value;
	}
	}

	[System.ComponentModel.Description("Controls the fill effect applied to the empty data points when the Mode is set to DifferentAppearance")]
	[System.ComponentModel.Category("Empty Data Points Appearance")]
	public FillEffect FillEffect
	{
		get
		{
			return this.m_FillEffect;
		}
		set
		{

			this.m_FillEffect=value;
	}
	}

	[System.ComponentModel.Description("Controls the line properties applied to the empty data points when the Mode is set to DifferentAppearance")]
	[System.ComponentModel.Category("Empty Data Points Appearance")]
	public LineProperties LineProps
	{
		get
		{
			return this.m_LineProps;
		}
		set
		{

			this.m_LineProps=value;
	}
	}
#endregion

} // EmptyDataPointsAppearance
}
