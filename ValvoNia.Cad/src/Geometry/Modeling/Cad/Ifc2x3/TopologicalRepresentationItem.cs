using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using System.IO;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The class TopologicalRepresentationItem is an abstract class. It defines the concepts used 
    ///  in geometric modelling that are topological (see clause Topology resource).
    ///  
    /// NOTE: Common for specific topological entities is a lack of 2D and 3D representations.
    /// </summary>
    [XmlInclude( typeof(ConnectedFaceSet))]
    [XmlInclude( typeof(Edge))]
    [XmlInclude( typeof(Face))]
    [XmlInclude( typeof(FaceBound))]
    [XmlInclude( typeof(Loop))]
    [XmlInclude( typeof(Path))]
    [XmlInclude( typeof(Vertex))]
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class TopologicalRepresentationItem : RepresentationItem
    { 
        #region constructor

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public TopologicalRepresentationItem() : base()
        {
            // These items may carry no 2D or 3D representation, so the tag is their main identity.
            this.cadType = CadGeometryType.IfcTopologicalRepresentationItem;
        }

        /// <summary>
        /// Constructor for cloning
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public TopologicalRepresentationItem(TopologicalRepresentationItem clone) : base(clone)
        {
        }

        #endregion

        #region overridden methods

        /// <summary>
        /// Clones this geometry
        /// </summary>
        /// <returns>A clone of this geometry</returns>
        public override object Clone()
        {
            // Returns a plain TopologicalRepresentationItem; each included subtype overrides this
            // to keep its own type.
            return new TopologicalRepresentationItem(this);
        }
        #endregion

    }
}
