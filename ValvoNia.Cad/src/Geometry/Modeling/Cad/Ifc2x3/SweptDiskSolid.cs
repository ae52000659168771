using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The class SweptDiskSolid defines the IFCSweptDiskSolid.
    ///  It is an swept area solid build by sweeping a circular disk area of a specific 
    ///  radius along a curve.
    ///  
    ///  NOTE: currently only simple disks (without inner radius) are taken into account.
    ///  
    ///  Formal Propositions:
    ///  1. The start and end parameters shall be within the parameter range for the directrix.
    ///  2. The start and end parameters shall be ascending.
    ///  3. The radius shall be greater than Zero.
    ///  4. The radius shall be less than included in the curvature radii of the directrix.
    ///  5. The InnerRadius attribute shall not be present.
    /// </summary>
    [XmlInclude( typeof(SweptDiskSolidPolygonal))]
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class SweptDiskSolid : SolidModel
    { 

        #region fields

        private Curve mDirectrix;
        private double mStartParam;
        private double mEndParam;
        private double mRadius;
        private double mInnerRadius;

        #endregion

        #region properties

        /// <summary>
        /// Directrix of the swept disk solid.
        /// </summary>
        public Curve Directrix
        {
            get
            {
                return mDirectrix;
            }
            set
            {
                mDirectrix = value;
            }
        }

        /// <summary>
        /// Start parameter of the directrix defining the swept disk solid.
        /// If unset, the start of the directrix curve is used.
        /// </summary>
        public double StartParam
        {
            get
            {
                return mStartParam;
            }
            set
            {
                mStartParam = value;
            }
        }

        /// <summary>
        /// End parameter of the directrix defining the swept disk solid.
        /// If unset, the end of the directrix curve is used.
        /// </summary>
        public double EndParam
        {
            get
            {
                return mEndParam;
            }
            set
            {
                mEndParam = value;
            }
        }

        /// <summary>
        /// Radius of the swept disk solid, i.e. the thickness of the resulting solid.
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

        /// <summary>
        /// Radius of the inner void of the swept area, if present.
        /// </summary>
        public double InnerRadius
        {
            get
            {
                return mInnerRadius;
            }
            set
            {
                mInnerRadius = value;
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public SweptDiskSolid() : base()
        {
            this.cadType = CadGeometryType.IfcSweptDiskSolid;
            // Only the directrix gets a placeholder object; all the numeric fields start at zero.
            this.mDirectrix = new Curve();
            this.mStartParam = 0;
            // The doc says an unset parameter means the curve end, but zero cannot be told apart
            // from an explicit zero here.
            this.mEndParam = 0;
            // A zero radius breaks the greater-than-zero rule, so it must be set before the solid
            // is valid.
            this.mRadius = 0;
            // Zero matches the rule that no inner radius should be present; a non-zero value is
            // stored but not checked.
            this.mInnerRadius = 0;
        }

        /// <summary>
        /// Constructor for clone method.
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public SweptDiskSolid(SweptDiskSolid clone) : base(clone)
        {
            // All four numeric fields are copied as they are; no range or ordering check takes
            // place.
            this.mStartParam = clone.StartParam;
            this.mEndParam = clone.EndParam;
            this.mInnerRadius = clone.InnerRadius;
            this.mRadius = clone.Radius;
            // A null directrix in the source leaves this clone's directrix null instead of a
            // placeholder curve.
            if(clone.Directrix != null)
            {
                // The directrix is deep-copied so the two solids never share a curve.
                this.mDirectrix = clone.Directrix.Clone() as Curve;
            }
        }

        #endregion

        #region overridden methods

        /// <summary>
        /// Clones this geometry
        /// </summary>
        /// <returns>A clone of this geometry</returns>
        public override object Clone()
        {
            // Overridden in SweptDiskSolidPolygonal so the fillet radius is kept when that subtype
            // is cloned.
            return new SweptDiskSolid(this);
        }
        #endregion

    }
}
