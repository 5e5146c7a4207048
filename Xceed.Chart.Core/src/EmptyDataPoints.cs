/*
 * Holds how empty data points are treated: a value mode (Skip by default), a custom value (0.0)
 * and a label ("Empty"). Clone produces a copy through ReflectorReplicator. There is no parent
 * link to rebind.
 */
namespace Xceed.Chart.Core
{


using System;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

/// <summary>
/// Serializable settings object shown in property grids as expandable.
/// </summary>
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
[Serializable()]
public class EmptyDataPoints : ICloneable
{

#region Fields

// properties
internal EmptyDataPointsValueMode m_ValueMode;
internal double m_dCustomValue;
/// <summary>
/// The label has no public property here, so it is read and written only inside the assembly.
/// </summary>
internal string m_sLabel;

#endregion

#region Construction / Destruction

[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)] 
	public EmptyDataPoints()
	{
		this.m_ValueMode = EmptyDataPointsValueMode.Skip;
		this.m_dCustomValue = 0.0;
		this.m_sLabel = "Empty";
	}

#endregion

#region ICloneable Interface

	/// <summary>
	/// See <see cref="ICloneable"/> for more information.
	/// </summary>
	public object Clone()
	{
		// The copy comes entirely from ReflectorReplicator.Replicate, cast back to this type.
		ReflectorReplicator rr = new ReflectorReplicator();
		EmptyDataPoints cRes = (EmptyDataPoints) rr.Replicate(this);

		return cRes;
	}
#endregion ICloneable Interface

#region Properties 

	[System.ComponentModel.DefaultValue(EmptyDataPointsValueMode.Skip)]
	[System.ComponentModel.Category("General")]
	[System.ComponentModel.Description("Controls the way in which the data points are treated")]
	public EmptyDataPointsValueMode ValueMode
	{
		get
		{
			return this.m_ValueMode;
		}
		set
		{

			this.m_ValueMode=value;
	}
	}

	[System.ComponentModel.Category("General")]
	[System.ComponentModel.DefaultValue((double) 0.0)]
	[System.ComponentModel.Description("Defines the custom value assigned to empty data points when the ValueMode is set to CustomValue")]
	public double CustomValue
	{
		get
		{
			return this.m_dCustomValue;
		}
		set
		{

			this.m_dCustomValue=value;
	}
	}
#endregion

} // EmptyDataPoints
}
