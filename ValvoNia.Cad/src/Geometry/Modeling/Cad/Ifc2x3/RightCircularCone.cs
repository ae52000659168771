using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The class RightCircularCone defines the Building Element RightCircularCone, which 
    ///  is a special case of csg primitives.
    ///  
    /// Formal Propositions:
    ///  1. The Height dimension shall be positive non-zero.
    ///  2. The BottomRadius dimension shall be positive non-zero.   
    ///  
    /// Note: The basic rules for representation of RightCircularCone are described in
    ///       clause Csg-Primitive 3d.
    /// </summary>
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class RightCircularCone : CsgPrimitive3D
    {

        #region fields

        private double mHeight;
        private double mBottomRadius;

        #endregion

        #region properties

        /// <summary>
        /// The height dimension attribute defines the height of the cone as it is measured from the 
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
        /// The bottom radius dimension attribute defines the radius of the circle in the plane z=0 
        /// of the local coordinate system.
        /// </summary>
        public double BottomRadius
        {
            get
            {
                return mBottomRadius;
            }
            set
            {
                mBottomRadius = value;
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public RightCircularCone() : base()
        {
            // Height and BottomRadius keep their default of zero until set, so a freshly built
            // cone does not yet meet its own positive non-zero rules.
            this.cadType = CadGeometryType.IfcRightCircularCone;
        }

        /// <summary>
        /// Constructor for clone method.
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public RightCircularCone(RightCircularCone clone) : base(clone)
        {
             // The setters store values unchecked, so a cloned cone carries any zero or negative
             // dimension over unchanged; the positive non-zero rule is left to whoever sets the
             // values.
             this.mHeight = clone.Height;
            this.mBottomRadius = clone.BottomRadius;
        }

        #endregion

        #region overridden methods

        /// <summary>
        /// Clones this geometry
        /// </summary>
        /// <returns>A clone of this geometry</returns>
        public override object Clone()
        {
            // Delegates to the copy constructor so the base part and both dimensions are copied
            // together, and the result has the same runtime type as this cone.
            return new RightCircularCone(this);
        }

        #endregion

    }
}
