using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The class Subedge defines the geometry entity Subedge which is the boundary of a 
    ///  topological model representation entity.
    ///  A subedge does not redefine the underlying edge geometry fully, but is a part
    ///  of the edge geometry.
    /// </summary>
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class Subedge : Edge
    {

        #region fields

        private Edge mParentEdge;

        #endregion

        #region properties

        /// <summary>
        /// The parent edge of this sub edge.
        /// </summary>
        public Edge ParentEdge 
        {
            get 
            { 
                return mParentEdge;
            }
            set
            {
                mParentEdge = value;
            }
        
        }

        #endregion

        #region constructor

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public Subedge() : base()
        {
            // ParentEdge stays null until assigned.
            this.cadType = CadGeometryType.IfcSubedge;
        }

        /// <summary>
        /// Constructor for clone method.
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public Subedge(Subedge clone) : base(clone)
        {
            this.mParentEdge = clone.mParentEdge;
        }

        #endregion

        #region overridden methods

        /// <summary>
        /// Clones this geometry
        /// </summary>
        /// <returns>A clone of this geometry</returns>
        public override object Clone()
        {
            // The copy constructor carries over mParentEdge, so a clone refers to the same
            // parent edge as the source.
            return new Subedge(this);
        }

        #endregion

    }
}
