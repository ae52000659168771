using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The class Slab defines the Building Element Slab which is an one-dimensional 
    ///  building element and defines a functional spatial connection between two spatial structure 
    ///  elements.
    /// </summary>
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class Slab : BuildingElement
    {

        #region constructor

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public Slab() : base()
        {
            // The type tag is the only thing that sets a slab apart from other building elements
            // here.
            this.cadType = CadGeometryType.IfcSlab;
        }

        /// <summary>
        /// Constructor for clone method.
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public Slab(Slab clone) : base(clone)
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
            // The copy is made through the base copy constructor, since Slab adds no fields.
            return new Slab(this);
        }

        #endregion

    }
}
