using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The class RightCircularCylinder defines the Building Element RightCircularCylinder, which 
    ///  is a special case of csg primitives.
    ///  
    ///  Formal Propositions:
    ///  1. The Height dimension shall be positive non-zero.
    ///  2. The Radius dimension shall be positive non-zero.   
    ///  
    /// </summary>
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class RightCircularCylinder : CsgPrimitive3D
    {

        #region fields

        private double mHeight;
        private double mRadius;

        #endregion

        #region properties

        /// <summary>
        /// The height dimension attribute defines the height of the cylinder as it is measured from the 
        /// center of gravity of the area of the bottom.
        /// </summary>
        public double Height
        {
            get
            {
                return mHeight;
            }
            set
            {
                mHeight = value;
            }
        }

        /// <summary>
        /// The radius dimension attribute defines the radius of the cylinders bottom area.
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
        public RightCircularCylinder() : base()
        {
            // Height and Radius stay zero until set, which breaks the positive non-zero rules
            // until a caller fills them in.
            this.cadType = CadGeometryType.IfcRightCircularCylinder;
        }

        /// <summary>
        /// Constructor for clone method.
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public RightCircularCylinder(RightCircularCylinder clone) : base(clone)
        {
             // Both dimensions are value types, so copying them gives a clone that is fully
             // independent of the source cylinder.
             this.mHeight = clone.Height;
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
            // Returns a new cylinder built by the copy constructor, so base state and dimensions
            // travel together.
            return new RightCircularCylinder(this);
        }

        #endregion

    }
}
