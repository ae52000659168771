using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The class Roof defines the Building Element Roof which is an zero-dimensional 
    ///  building element and defines a functional spatial connection between two spatial structure 
    ///  elements.
    /// </summary>
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class Roof : BuildingElement
    {

        #region constructor

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public Roof() : base()
        {
            // The geometry type tag set here is what identifies this element as a roof; Roof adds
            // no fields of its own.
            this.cadType = CadGeometryType.IfcRoof;
        }

        /// <summary>
        /// Constructor for clone method.
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public Roof(Roof clone) : base(clone)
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
            // With no fields of its own, the copy is entirely the base copy plus the type tag.
            return new Roof(this);
        }

        #endregion

    }
}
