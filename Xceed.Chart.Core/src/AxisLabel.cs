/*
 * Describes one axis label: a value on the axis, its text, an offset and angle from its original
 * position, and objects for its text and line appearance. Backpointer upkeep, creation of
 * non-serialized members and cloning are all handed to ReflectorReplicator. The parent reference
 * is kept out of serialization and set explicitly.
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
	[ClassInterface( ClassInterfaceType.AutoDual )]
	[Serializable()]
	public class AxisLabel : ICloneable, IRebindable
	{
		/// <summary>
		/// Offset and angle start at zero from field defaults; the constructor sets value and text
		/// to match their DefaultValue attributes.
		/// </summary>
		internal double 		m_dValue;
		internal string 		m_sText;
		internal float			m_fOffset;
		internal int			m_nAngle;

		private LineProperties	m_LineProps;

		private ChartText		m_TextProps;


		/// <summary>
		/// Not serialized, so it stays null until UpdateBackpointers or SetParent sets it.
		/// </summary>
		[NonSerialized]
		internal IRebindableParent	            m_Parent;
            
		public AxisLabel()
		{
			m_LineProps = new LineProperties();
			m_TextProps = new ChartText();

			m_sText = "";
			m_dValue = 0;

			// create non-serialized members
            this.CreateNonSerializedObjects();
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void UpdateBackpointers(IRebindableParent parent)
		{
			m_Parent = parent;
			ReflectorReplicator rr = new ReflectorReplicator();
			rr.UpdateBackpointers(this, parent);
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ClearBackpointers()
		{
			m_Parent = null;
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
			m_Parent = parent;
		}


		/// <summary>
		/// The replica is given this label's parent explicitly through UpdateBackpointers, because
		/// the parent field is marked non-serialized.
		/// </summary>
		public object Clone()
		{
			ReflectorReplicator rr = new ReflectorReplicator();

			AxisLabel label = (AxisLabel)rr.Replicate(this);

			// set parents
			rr.UpdateBackpointers(label, m_Parent);

			return label;
		}




		#region AxisLabel public Properties

		[Category("General")]
		[Description("The value of the axis label")]
		[DefaultValue(0d)]
		public double Value
		{
			get { return this.m_dValue;        }
			set { this.m_dValue = value; }
		}

		[Category("General")]
		[Description("The text of the axis label")]
		[DefaultValue("")]
		public string Text
		{
			get { return this.m_sText;        }
			set { this.m_sText = value; }
		}

		[Category("General")]
		[Description("Offset of the label from the original position")]
		[DefaultValue(0f)]
		public float Offset
		{
			get { return this.m_fOffset;        }
			set { this.m_fOffset = value; }
		}

		[Category("General")]
		[Description("Angle of the offset from the original position")]
		[DefaultValue(0)]
		public int Angle
		{
			get { return this.m_nAngle;        }
			set { this.m_nAngle = value; }
		}


		[Category("Appearance")]
		[Description("Gives you access to the text properties applied on the label")]
		public ChartText TextProps
		{
			get { return m_TextProps;        }
			set { this.m_TextProps = value; }
		}


		[Category("Appearance")]
		[Description("Controls the appearance of the axis connection line")]
		public LineProperties LineProps
		{
			get { return m_LineProps;        }
			set { this.m_LineProps = value; }
		}

		#endregion // AxisLabel public Properties
	}
}
