using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Resources;

using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Standard;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
    /// <summary>
    /// This collection is defined a data point markers and the method to draw them.
    /// The markers are "stamped" on the center of each data point.
    /// </summary>
    [Serializable()]
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Markers : System.ICloneable, Xceed.Chart.Utilities.IRebindable
    {
        internal bool m_bVisible;
        internal float m_fWidth;
        internal float m_fHeight;
        internal float m_fDepth;
        internal VertAlign m_VertAlign;
        internal bool m_bAutoDepth;
        internal PointStyle m_Style;
        internal FillEffect m_FillEffect;
        internal LineProperties m_Border;

        /// <summary>
        /// Non serialized parent object.
        /// </summary>
        [NonSerialized]
        internal IRebindableParent m_Parent;
        /// <summary>
        /// Non serialized Chart owner.
        /// </summary>
        [NonSerialized]
        internal Chart m_Chart;

        /// <summary>
        /// Default Class Constructor
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Markers()
        {
            // These defaults must match the DefaultValue attributes on the properties. Otherwise
            // the designer treats default values as changed and serializes them.
            m_bVisible = false;
            m_Style = PointStyle.Bar;
            // Default size for rectangle, triangle, ellipse...
            m_fWidth = 2.5f;
            m_fDepth = 2.5f;
            m_fHeight = 2.5f;
            m_bAutoDepth = true;
            m_VertAlign = VertAlign.Middle;

            m_Border = new LineProperties();
            m_FillEffect = new FillEffect();
            m_FillEffect.SetSolidColor(Color.FromArgb(128, 128, 255));

            // Rebuilds the members excluded from serialization. Parent and chart stay null until
            // UpdateBackpointers is called.
            CreateNonSerializedObjects();
        }

        /// <summary>
        /// Clone implementation of Cloneable. Allows to replicate the Markers.
        /// </summary>
        public object Clone()
        {
            // The replicator copies the object graph. The copy is then rebound to this object's
            // parent, so it reports to the same chart as the original.
            ReflectorReplicator rep = new ReflectorReplicator();
            Markers Copy = (Markers)rep.Replicate(this);
            // A source with no parent is not rebound, because UpdateBackpointers calls
            // ConvertTo on it.
            if (m_Parent != null)
                Copy.UpdateBackpointers(m_Parent);
            return Copy;
        }
        #region IRebindable members

        ///<summary>
        ///</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        virtual public void UpdateBackpointers(IRebindableParent parent)
        {
            m_Parent = parent;
            // The parent must be non-null and able to convert to a Chart. The cast throws if
            // ConvertTo returns some other type.
            m_Chart = (Chart)m_Parent.ConvertTo(typeof(Chart));
            ReflectorReplicator rep = new ReflectorReplicator();
            // Propagates the same parent to child objects, such as the fill effect and border,
            // that take part in rebinding.
            rep.UpdateBackpointers(this, parent);
        }

        ///<summary>
        ///</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        virtual public void ClearBackpointers()
        {
            m_Parent = null;
            m_Chart = null;
            ReflectorReplicator rep = new ReflectorReplicator();
            rep.ClearBackpointers(this);
        }

        ///<summary>
        ///</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        virtual public void CreateNonSerializedObjects()
        {
            ReflectorReplicator rep = new ReflectorReplicator();
            rep.CreateNonSerializedObjects(this);
        }

        ///<summary>
        ///</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        virtual public IRebindableParent GetParent()
        {
            return m_Parent;
        }

        ///<summary>
        ///</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        virtual public void SetParent(IRebindableParent parent)
        {
            // Only the parent is replaced here. The cached chart and the children keep their old
            // links until UpdateBackpointers runs.
            m_Parent = parent;
        }

        #endregion

        /// <summary>
        ///	Get the 3D primitive corresponding to the current style.
        /// </summary>
        /// <param name="scene">The current GL scene.</param>
        /// <param name="vecCenter">Center of the marker. Used for style Star, Ellipse, Cross, DiagonalCross</param>
        /// <param name="fAutoDepth">Depth that should be used if AutoDepth=true</param>
        /// <returns>The cuboid/3D primitive corresponding to the current style.</returns>
        internal GLPrimitive GetMarkerPrimitive(SceneGL scene,
            Vector vecCenter, float fAutoDepth)
        {
            // Every case except Cylinder falls through to the shared sizing below. A style not
            // listed leaves this null, and the assignments after the switch then throw a
            // NullReferenceException.
            GLAxisParallelPrimitive cuboid = null;
            switch (m_Style)
            {
                case PointStyle.Bar:
                    cuboid = scene.Bar;
                    break;
                // The cylinder swaps the depth and height axes compared with the other shapes. Its
                // y dimension holds the depth and z holds the height. It is also centered at the
                // origin rather than at vecCenter, and it returns early so the shared code below
                // does not overwrite this layout.
                case PointStyle.Cylinder:
                    cuboid = scene.Cylinder;
                    cuboid.Dimensions.x = m_fWidth;
                    cuboid.Dimensions.y = (m_bAutoDepth) ? fAutoDepth : m_fDepth;
                    cuboid.Dimensions.z = m_fHeight;
                    cuboid.Center.SetXYZ(0.0F, 0.0F, 0.0F);
                    return cuboid;
                case PointStyle.Cone:
                    cuboid = scene.Cone;
                    break;
                case PointStyle.InvertedCone:
                    cuboid = scene.InvertedCone;
                    break;
                case PointStyle.Pyramid:
                    cuboid = scene.Pyramid;
                    break;
                case PointStyle.InvertedPyramid:
                    cuboid = scene.InvertedPyramid;
                    break;
                case PointStyle.Sphere:
                    cuboid = scene.Sphere;
                    break;
                case PointStyle.Ellipse:
                    cuboid = scene.Ellipse;
                    break;
                case PointStyle.Cross:
                    cuboid = scene.Cross;
                    break;
                case PointStyle.DiagonalCross:
                    cuboid = scene.DiagonalCross;
                    break;
                case PointStyle.Star:
                    cuboid = scene.Star;
                    break;
            }
            // The shared layout puts width on x, height on y and depth on z. Depth is the auto
            // depth passed in by the caller whenever AutoDepth is true, and Depth is ignored in
            // that case.
            cuboid.Dimensions.x = m_fWidth;
            cuboid.Dimensions.y = m_fHeight;
            cuboid.Dimensions.z = (m_bAutoDepth) ? fAutoDepth : m_fDepth;
            // The primitive is a shared instance owned by the scene, so each call overwrites the
            // size and center left by the previous marker. Callers must use the result before
            // asking for another marker.
            cuboid.Center = vecCenter;
            return (cuboid);
        }



        /// <summary>
        ///	Gets the 2D primitive corresponding to the current style.
        /// </summary>
        /// <param name="scene">The current GDI scene</param>
        /// <returns>A 2D shape</returns>

        internal ShapeBase GetMarkerPrimitive2D(SceneGDI scene)
        {
            // Several 3D styles fold onto one 2D shape. Cylinder and Sphere draw as an ellipse,
            // cones and pyramids draw as triangles, and the inverted forms draw as the inverted
            // triangle.
            switch (m_Style)
            {
                case PointStyle.Bar:
                    return scene.Rectangle;
                case PointStyle.Cylinder:
                case PointStyle.Sphere:
                case PointStyle.Ellipse:
                    return scene.Ellipse;
                case PointStyle.Cone:
                case PointStyle.Pyramid:
                    return scene.Triangle;
                case PointStyle.InvertedCone:
                case PointStyle.InvertedPyramid:
                    return scene.InvertedTriangle;
                case PointStyle.Cross:
                    return scene.Cross;
                case PointStyle.DiagonalCross:
                    return scene.DiagonalCross;
                case PointStyle.Star:
                    return scene.Pentagram;

            }
            // Any style not matched above falls back to the rectangle, so this method never
            // returns null for a non-null scene.
            return scene.Rectangle;
        }



        #region Properties




        #region Appearance

        /// <summary>
        /// Type of primitive to draw.
        /// </summary>
        [Description("Defines the style of the data point markers")]
        [DefaultValue(PointStyle.Bar)]
        [Category("General")]
        public PointStyle Style
        {
            get
            {
                return m_Style;
            }
            set
            {
                m_Style = value;
            }
        }



        /// <summary>
        /// Indicates whether the markers should be displayed or not.
        /// If the visibility of all markers is to be changed, use Chart.VisibleMarkers.
        /// </summary>
        [Description("Controls the visibility of the data point markers")]
        [DefaultValue(false)]
        [Category("General")]
        public bool Visible
        {
            get
            {
                return m_bVisible;
            }
            set
            {
                m_bVisible = value;
            }
        }
        #endregion



        #region "Size"

        /// <summary>
        /// Width of the markers.
        /// </summary>
        [Description("Controls the width of the data point marker in model units")]
        [DefaultValue(2.5F)]
        [Category("Size")]
        public float Width
        {
            get
            {
                return m_fWidth;
            }
            set
            {
                m_fWidth = value;
            }
        }

        /// <summary>
        /// Height of the markers.
        /// </summary>
        [Description("Controls the height of the data point marker in model units")]
        [DefaultValue(2.5F)]
        [Category("Size")]
        public float Height
        {
            get
            {
                return m_fHeight;
            }
            set
            {
                m_fHeight = value;
            }
        }

        /// <summary>
        /// Depth of the markers (use only if AutoDepth=false).
        /// </summary>
        [Description("Controls the depth of the data point marker in model units if AutoDepth is set to false")]
        [DefaultValue(2.5F)]
        [Category("Size")]
        public float Depth
        {
            get
            {
                return m_fDepth;
            }
            set
            {
                m_fDepth = value;
            }
        }

        /// <summary>
        /// If set to true the component automatically determines the marker depth.
        /// </summary>
        [Description("When set to true the component automatically determines the marker depth")]
        [DefaultValue(true)]
        [Category("Size")]
        public bool AutoDepth
        {
            get
            {
                return m_bAutoDepth;
            }
            set
            {
                m_bAutoDepth = value;
            }
        }



        #endregion


        #region Alignment

        /// <summary>
        /// Controls the vertical alignment of the markers.
        /// </summary>
        [Description("Controls the vertical alignment of the data point markers")]
        [DefaultValue(VertAlign.Middle)]
        [Category("Alignment")]
        public VertAlign VertAlign
        {
            get
            {
                return m_VertAlign;
            }
            set
            {
                m_VertAlign = value;
            }
        }



        #endregion


        #region Appearance

        /// <summary>
        /// Get or sets the fill effect.
        /// </summary>
        [Description("Gives you access to the fill effect applied on the data point markers")]
        [Category("Appearance")]
        public FillEffect FillEffect
        {
            get
            {
                return m_FillEffect;
            }
            set
            {
                m_FillEffect = value;
            }
        }


        /// <summary>
        /// Gets or sets the border properties.
        /// </summary>
        [Category("Appearance")]
        [Description("Gives you access to teh LineProperties object controlling the appearance of the data point markers")]
        public LineProperties Border
        {
            get
            {
                return m_Border;
            }
            set
            {
                m_Border = value;
            }
        }

        #endregion



        #endregion
    }
}
