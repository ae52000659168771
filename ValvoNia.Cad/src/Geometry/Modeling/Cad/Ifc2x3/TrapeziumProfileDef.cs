using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The class TrapeziumProfileDef defines the Profile TrapeziumProfileDef, which is a special 
    ///  case of arbitrary closed profiles.
    ///  
    ///  Formal Propositions:
    ///  1. 2 x topXOffset shall be equal or smaller than the bottomXDim minus the topXDim.
    ///  2. BottomXDim and TopXDim shall be greater than zero. TopXOffset and YDim shall not 
    ///     be zero.   
    /// </summary>
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class TrapeziumProfileDef : ParameterizedProfileDef
    {

        #region fields

        private double mBottomXDim;
        private double mTopXDim;
        private double mYDim;
        private double mTopXOffset;

        #endregion

        #region properties

        /// <summary>
        /// Extent of the trapezium on the x-axis, on the y-axis downside.
        /// </summary>
        public double BottomXDim
        {
            get
            {
                return mBottomXDim;
            }
            set
            {
                mBottomXDim = value;
            }
        }

        /// <summary>
        /// Extent of the trapezium on the x-axis, on the y-axis upside.
        /// </summary>
        public double TopXDim
        {
            get
            {
                return mTopXDim;
            }
            set
            {
                mTopXDim = value;
            }
        }

        /// <summary>
        /// Extent of the trapezium on the y-axis.
        /// </summary>
        public double YDim
        {
            get
            {
                return mYDim;
            }
            set
            {
                mYDim = value;
            }
        }

        /// <summary>
        /// Distance by that the upside is offset to be placed symetrical on the x-axis. The value
        /// can be positive or negative.
        /// </summary>
        public double TopXOffset
        {
            get
            {
                return mTopXOffset;
            }
            set
            {
                // A negative offset shifts the top edge the other way, so a sign check here would
                // reject valid shapes.
                mTopXOffset = value;
            }
        }
        #endregion

        #region constructor

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public TrapeziumProfileDef() : base()
        {
            // All dimensions start at zero, which breaks the rule that BottomXDim and TopXDim be
            // positive, until they are set.
            this.cadType = CadGeometryType.IfcTrapeziumProfileDef;
        }

        /// <summary>
        /// Constructor for clone method.
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public TrapeziumProfileDef(TrapeziumProfileDef clone) : base(clone)
        {
             // The four dimensions are copied as stored; the rule that two times TopXOffset must
             // not exceed BottomXDim minus TopXDim is never checked.
             this.mBottomXDim = clone.BottomXDim;
            this.mTopXDim = clone.TopXDim;
            this.mYDim = clone.YDim;
            this.mTopXOffset = clone.TopXOffset;
        }

        #endregion

        #region overridden methods
        
        /// <summary>
        /// Clones this geometry
        /// </summary>
        /// <returns>A clone of this geometry</returns>
        public override object Clone()
        {
            // The copy constructor chains to the parameterized profile copy, so base state is
            // copied along with the dimensions.
            return new TrapeziumProfileDef(this);
        }

        #endregion
    }
}
