/*
 * Models one constant line drawn at a value on an axis, with an optional begin and end range read
 * on another axis picked by id, a style, line properties and a fill effect. The constructor sets
 * defaults: a plain line at 0, a range of 0 to 0 on the bottom axis, and the range off. Parent
 * binding, clearing and creation of non-serialized members are all handed to a
 * ReflectorReplicator. Clone replicates the line and then binds the copy to the source's parent.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;

using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// A constant line on an axis. It can optionally be limited to a range measured on another
	/// axis.
	/// </summary>
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable()]
	public class AxisConstLine : ICloneable, IRebindable
	{
		/// <summary>
		/// Position of the line on the axis that owns it, exposed as Value.
		/// </summary>
		internal double			m_dValue;
		internal double			m_dBeginValue;
		internal double			m_dEndValue;
		/// <summary>
		/// Id of the axis on which m_dBeginValue and m_dEndValue are measured, in the form
		/// AxisCollection.GetAxis accepts.
		/// </summary>
		internal int			m_BeginEndAxisId;
		/// <summary>
		/// Off by default, so BeginValue and EndValue start out as 0 to 0 with the range disabled.
		/// </summary>
		internal bool			m_bEnableBeginEnd;
		internal ConstLineStyle	m_ConstLineStyle;
		
		internal LineProperties	m_LineProps;

		internal FillEffect		m_FillEffect;

		/// <summary>
		/// Not serialized, so a deserialized line has no parent until UpdateBackpointers or
		/// SetParent is called.
		/// </summary>
		[NonSerialized]
		internal IRebindableParent	m_Parent;

		
		public AxisConstLine()
		{
			m_ConstLineStyle = ConstLineStyle.Line;
			
			m_dValue = 0;
			m_dBeginValue = 0;
			m_dEndValue = 0;

			// The range defaults to the standard bottom axis, which always exists in an
			// AxisCollection.
			m_BeginEndAxisId = (int)StandardAxis.Bottom;
			m_bEnableBeginEnd = false;

			m_LineProps = new LineProperties();

			m_FillEffect = new FillEffect();

			// create depended members
			CreateNonSerializedObjects();
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void UpdateBackpointers(IRebindableParent parent)
		{
			// A new replicator is made for each call and holds no state between calls.
			ReflectorReplicator rr = new ReflectorReplicator();
			rr.UpdateBackpointers(this, parent);
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ClearBackpointers()
		{
			ReflectorReplicator rr = new ReflectorReplicator();
			rr.ClearBackpointers(this);
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void CreateNonSerializedObjects()
		{
			ReflectorReplicator rr = new ReflectorReplicator();
			rr.CreateNonSerializedObjects(this);
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public virtual void SetParent(IRebindableParent parent)
		{
			// Only the field is set here; unlike UpdateBackpointers, nothing else is bound.
			m_Parent = parent;
		}

		public object Clone()
		{
			// The copy gets this line's m_Parent, so cloning an unbound line gives an unbound
			// copy.
			ReflectorReplicator rr = new ReflectorReplicator();

			// This is a replicated copy. It is then rebound to the same parent as the source.
			AxisConstLine axisConstLine = (AxisConstLine)rr.Replicate(this);

			// set parents
			axisConstLine.UpdateBackpointers(this.m_Parent);

			return axisConstLine;
		}



		#region AxisConstLine public Properties

		[Category("General")]
		[Description("The line is displayed at this value on the corresponding axis")]
		[DefaultValue(0)]
		public double Value
		{
			get { return this.m_dValue;        }
			set { this.m_dValue = value; }
		}


		[Category("Appearance")]
		[Description("The line is displayed at this value on the corresponding axis")]
		[DefaultValue(ConstLineStyle.Line)]
		public ConstLineStyle Style
		{
			get { return m_ConstLineStyle;        }
			set { this.m_ConstLineStyle = value; }
		}

		[Category("General")]
		[Description("Begin value for the const line")]
		[DefaultValue(0)]
		public double BeginValue
		{
			get { return this.m_dBeginValue;        }
			set { this.m_dBeginValue = value; }
		}

		[Category("General")]
		[Description("End value for the const line")]
		[DefaultValue(0)]
		public double EndValue
		{
			get { return this.m_dEndValue;        }
			set { this.m_dEndValue = value; }
		}

		/// <summary>
		/// An axis id, as used by AxisCollection.GetAxis.
		/// </summary>
		[Category("General")]
		[Description("Specifies the axis on which the Begin and End values are mapped")]
		public int BeginEndAxis
		{
			// The id is not checked against any collection when it is set.
			get { return this.m_BeginEndAxisId;        }
			set { this.m_BeginEndAxisId = value; }
		}

		[Category("General")]
		[Description("Specifies whether to use the specified starting and ending values of the const line")]
		[DefaultValue(false)]
		public bool EnableBeginEnd
		{
			get { return this.m_bEnableBeginEnd;        }
			set { this.m_bEnableBeginEnd = value; }
		}

		[Category("Appearance")]
		[Description("Gives you access to the line properties applied on the constant line")]
		public LineProperties LineProperties
		{
			get { return m_LineProps;        }
			set { this.m_LineProps = value; }
		}

		[Category("Appearance")]
		[Description("Gives you access to the FillEffect applied on the constant line")]
		public FillEffect FillEffect
		{
			get { return m_FillEffect;        }
			set { this.m_FillEffect = value; }
		}
		
		#endregion // AxisConstLine public Properties
	}
}
