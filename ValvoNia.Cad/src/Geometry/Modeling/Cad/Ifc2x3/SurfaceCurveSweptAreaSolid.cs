using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The class SurfaceCurveSweptAreaSolid defines the IFCSurfaceCurveSweptAreaSolid.
    ///  It is an swept area solid build by sweeping a area along a curve on a referenced surface.
    ///  
    ///  Formal Propositions:
    ///  1. The surface shall not be a planar surface.
    ///  2. The start and end parameters shall be within the parameter range for the directrix.
    ///  3. The start and end parameters shall be ascending.
    ///  4. The profile shall not intersect with it self.
    /// </summary>
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class SurfaceCurveSweptAreaSolid : SweptAreaSolid
    {

        #region fields

        private Surface mReferenceSurface;
        private Curve mDirectrix;
        private double mStartParam;
        private double mEndParam;

        #endregion

        #region properties

        /// <summary>
        /// Reference to surface on which the directrix is located.
        /// </summary>
        public Surface ReferenceSurface
        {
            get
            {
                return mReferenceSurface;
            }
            set
            {
                mReferenceSurface = value;
            }
        }

        /// <summary>
        /// Curve on the referenced surface on which the directrix of the swept area solid is taken.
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
        /// Start parameter limiting portion of the surface curve used in defining the swept area 
        /// solid. Specified in terms of relevant surface evaluation.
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
        /// End parameter limiting portion of the surface curve used in defining the swept area 
        /// solid. Specified in terms of relevant surface evalution.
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

        #endregion

        #region constructor

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public SurfaceCurveSweptAreaSolid() : base()
        {
            this.cadType = CadGeometryType.IfcSurfaceCurveSweptAreaSolid;
            // Defaults are placeholder objects rather than null, so a new solid's references can
            // be read without null checks.
            this.mReferenceSurface = new Surface();
            this.mDirectrix = new Curve();
            this.mStartParam = 0;
            // A start and end of zero describes an empty portion of the directrix until both are
            // set.
            this.mEndParam = 0;
        }

        /// <summary>
        /// Constructor for clone method.
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public SurfaceCurveSweptAreaSolid(SurfaceCurveSweptAreaSolid clone) : base(clone)
        {
            // Parameters are value types and are copied directly; their ordering and range rules
            // are not checked.
            this.mStartParam = clone.StartParam;
            this.mEndParam = clone.EndParam;
            // A null reference is only skipped, and the clone then keeps its field null, because
            // this constructor does not create the defaults.
            if(clone.ReferenceSurface != null)
            {
                // A deep copy keeps the clone's surface independent of the source; the as cast
                // gives null if Clone returns some other type.
                this.mReferenceSurface = clone.ReferenceSurface.Clone() as Surface;
            }
            if(clone.Directrix != null)
            {
                // Copied the same way so that editing the clone's directrix never changes the
                // source.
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
            return new SurfaceCurveSweptAreaSolid(this);
        }

        #endregion

    }
}
