using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The SweptAreaSolid is an solid model defined by sweeping a cross section or a profile.
    /// </summary>
    [XmlInclude( typeof(ExtrudedAreaSolid))]
    [XmlInclude( typeof(RevolvedAreaSolid))]
    [XmlInclude( typeof(SurfaceCurveSweptAreaSolid))]
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class SweptAreaSolid : SolidModel
    { 

        #region fields

        private ProfileDef mSweptArea;
        private Axis2Placement3D mPosition;

        #endregion

        #region properties

        /// <summary>
        /// Defines the profile being swept in order to create the solid.
        /// </summary>
        public ProfileDef SweptArea
        {
            get
            {
                return mSweptArea;
            }
            set
            {
                mSweptArea = value;
            }
        }

        /// <summary>
        /// Defines the position of the solid by locating the objects local coordinate system 
        /// placement with respect to the parent coordinate system.
        /// </summary>
        public Axis2Placement3D Position
        {
            get
            {
                return mPosition;
            }
            set
            {
                mPosition = value;
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SweptAreaSolid() : base()
        {
            this.cadType = CadGeometryType.IfcSweptAreaSolid;
            // The profile gets a placeholder instance while Position is left null, so callers must
            // allow for a missing placement.
            this.mSweptArea = new ProfileDef();
            this.mPosition = null;
        }

        /// <summary>
        /// Constructor for clone method.
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public SweptAreaSolid(SweptAreaSolid clone) : base(clone)
        {
            // A missing position stays null in the clone rather than being replaced by a default.
            if(clone.Position != null)
            {
                this.mPosition = clone.Position.Clone() as Axis2Placement3D;
            }
            if(clone.SweptArea != null)
            {
                // The profile is deep-copied through its own Clone, which keeps a concrete profile
                // subtype such as a trapezium.
                this.mSweptArea = clone.SweptArea.Clone() as ProfileDef;
            }
        }

        #endregion

        #region overridden methods

        /// <summary>
        /// Clones this geeomtry.
        /// </summary>
        /// <returns>A clone of this geometry</returns>
        public override object Clone()
        {
            // Subtypes override this method so their extra fields are copied as well.
            return new SweptAreaSolid(this);
        }

        #endregion

    }
}
