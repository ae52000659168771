using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The class Stair defines the Building Element Stair which is an zero-dimensional 
    ///  building element and defines a functional spatial connection between two spatial structure 
    ///  elements.
    /// </summary>
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class Stair : BuildingElement
    {

        #region constructor

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public Stair() : base()
        {
            // The type tag is the only thing that sets a stair apart from other building elements
            // here.
            this.cadType = CadGeometryType.IfcStair;
        }

        /// <summary>
        /// Constructor for clone method.
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public Stair(Stair clone) : base(clone)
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
            // Stair adds no fields, so the base copy plus the tag is the whole copy.
            return new Stair(this);
        }

        #endregion

    }
}
