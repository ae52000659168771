using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The SweptDiskSolidPolygonal defines a swept disk solid with 2D or 3D polylines as directrix.
    ///  NOTE: Currently the first implementation will only support 3D polylines in the IfcSweptDiskSolidPolygonal. 
    ///  
    ///  Formal Propositions:
    ///  1. The Radius shall be positive non-zero.   
    ///  2. If a filletRadius is defined, it shall be positive non-zero.
    ///  3. The curve segments represented by the polyline shall be ascending and joined.
    ///  4. The curve segments shall be of profile type curve.
    ///  
    ///	 NOTE: currently only simple disks (without inner radius) are taken into account.
    ///  5. The InnerRadius attribute shall not be present.
    /// </summary>
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class SweptDiskSolidPolygonal : SweptDiskSolid
    {
        #region fields

        private double mFilletRadius;

        #endregion

        #region properties

        /// <summary>
        /// Defines the radius of the circle for rounding the corners of the polylines in the directrix.
        /// If undefined, the polylines in the directrix shall be connected by a sharp corner.
        /// </summary>
        public double FilletRadius
        {
            get
            {
                return mFilletRadius;
            }
            set
            {
                mFilletRadius = value;
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public SweptDiskSolidPolygonal() : base()
        {
            this.cadType = CadGeometryType.IfcSweptDiskSolidPolygonal;
            // Zero stands in for an undefined fillet, giving sharp corners between polyline
            // segments.
            this.mFilletRadius = 0;
        }

        /// <summary>
        /// Constructor for clone method.
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public SweptDiskSolidPolygonal(SweptDiskSolidPolygonal clone) : base(clone)
        {
            // The base copy has already cloned the directrix and radii, so only the fillet radius
            // is left to copy here.
            this.mFilletRadius = clone.FilletRadius;
        }

        #endregion

        #region overridden methods

        /// <summary>
        /// Clones this geometry
        /// </summary>
        /// <returns>A clone of this geometry</returns>
        public override object Clone()
        {
            // Returns the polygonal subtype; the base Clone would drop the fillet radius.
            return new SweptDiskSolidPolygonal(this);
        }

        #endregion

    }
}
