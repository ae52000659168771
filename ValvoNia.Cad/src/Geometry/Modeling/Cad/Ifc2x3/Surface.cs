using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The Surface is an abstract and an interface entity. Instances of objects of type Surface
    ///  shall not be created, instances are provided by the subtypes. It defines two-dimensional 
    ///  geometric element with the concepts of an inside and outside to surface.
    ///  
    ///  Formal propositions:
    ///  1. All referenced control points will lie within the boundary of either a PolyLine 
    ///     or conic segment defined by the outside trim boundary.
    ///  2. The trim boundary will be specified by counter-clockwise ordered list of boundaries.
    /// </summary>
    [XmlInclude( typeof(ElementarySurface))]
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class Surface : GeometricRepresentationItem
    { 
        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public Surface() : base()
        {
            // Creating a plain Surface is allowed here; SurfaceCurveSweptAreaSolid does so for its
            // default reference surface.
            this.cadType = CadGeometryType.IfcSurface;
        }

        /// <summary>
        /// Constructor for clone method.
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public Surface(Surface clone) : base(clone)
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
            // Returns a plain Surface; the XmlInclude list covers the subtypes that may stand in
            // for it when serialized.
            return new Surface(this);
        }

        #endregion

    }
}
