using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The ShapeRepresentation defines the IFCShapeRepresentation as a special representation
    ///  which consists of geometrical elements. 
    /// </summary>
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class ShapeRepresentation : Representation
    { 
        #region constructor

        /// <summary>
        /// Constructor of the building element
        /// </summary>
        public ShapeRepresentation() : base()
        {
            // This tag is what marks the item as a shape representation; no other state is added
            // to the base representation.
            this.cadType = CadGeometryType.IfcShapeRepresentation;
        }

        /// <summary>
        /// Constructor for clone.
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public ShapeRepresentation(ShapeRepresentation clone) : base(clone)
        {
        }

        #endregion

        #region overridden methods

        /// <summary>
        /// Clones the geometry
        /// </summary>
        /// <returns>A clone of the geometry</returns>
        public override object Clone()
        {
            // Everything copied lives in the base representation; this type adds only its tag.
            return new ShapeRepresentation(this);
        }

        #endregion

    }
}
