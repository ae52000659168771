using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The class RoundedRectangleProfileDef defines the Profile RoundedRectangleProfileDef, which 
    ///  is a special case of rectangle profile.
    ///  
    ///  Formal Propositions:
    ///  1. The radius of the rounded corners shall be equal or smaller than half of the shortest of the x
    ///     or y dimensions of the rectangle.   
    ///
    /// </summary>
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class RoundedRectangleProfileDef : RectangleProfileDef
    {

        #region fields

        private double mRoundingRadius;

        #endregion

        #region properties

        /// <summary>
        /// Rounding radius. All four corners of the rectangle are rounded.
        /// </summary>
        public double RoundingRadius
        {
            get
            {
                return mRoundingRadius;
            }
            set
            {
                mRoundingRadius = value;
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public RoundedRectangleProfileDef() : base()
        {
            // RoundingRadius starts at zero, which gives sharp corners and always satisfies the
            // half-side rule.
            this.cadType = CadGeometryType.IfcRoundedRectangleProfileDef;
        }

        /// <summary>
        /// Constructor for clone method.
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public RoundedRectangleProfileDef(RoundedRectangleProfileDef clone) : base(clone)
        {
            // The rounding radius is copied as stored; the rule that it must not exceed half the
            // shorter rectangle side is not checked here or in the setter.
            this.mRoundingRadius = clone.RoundingRadius;
        }

        #endregion

        #region overridden methods

        /// <summary>
        /// Clones this geometry
        /// </summary>
        /// <returns>A clone of this geometry</returns>
        public override object Clone()
        {
            // The copy constructor chains to the rectangle copy, so the x and y dimensions are
            // copied along with the rounding radius.
            return new RoundedRectangleProfileDef(this);
        }

        #endregion
    }
}
