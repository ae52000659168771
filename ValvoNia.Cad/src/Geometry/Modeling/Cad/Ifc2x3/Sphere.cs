using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The class Sphere defines the Building Element Sphere, which is a special case of 
    ///  csg primitives.
    ///  
    ///  Formal Propositions:
    ///  1. The Radius dimension shall be positive non-zero.   
    ///  
    ///  Note: The basic rules for representation of Sphere are described in clause Csg-Primitive 3d.
    /// </summary>
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class Sphere : CsgPrimitive3D
    {

        #region fields

        private double mRadius;

        #endregion

        #region properties

        /// <summary>
        /// The radius dimension attribute defines the radius of the sphere.
        /// </summary>
        public double Radius
        {
            get
            {
                return mRadius;
            }
            set
            {
                mRadius = value;
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public Sphere() : base()
        {
            this.cadType = CadGeometryType.IfcSphere;
            // Zero breaks the positive non-zero radius rule, so it must be set before the sphere
            // is valid.
            this.mRadius = 0;
        }

        /// <summary>
        /// Constructor for clone method.
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public Sphere(Sphere clone) : base(clone)
        {
            // The radius is a value type, so the clone does not share state with the source
            // sphere.
            this.mRadius = clone.Radius;
        }

        #endregion

        #region overridden methods

        /// <summary>
        /// Clones this geometry
        /// </summary>
        /// <returns>A clone of this geometry</returns>
        public override object Clone()
        {
            // Delegates to the copy constructor so the base placement and the radius are copied
            // together.
            return new Sphere(this);
        }

        #endregion
    }
}
