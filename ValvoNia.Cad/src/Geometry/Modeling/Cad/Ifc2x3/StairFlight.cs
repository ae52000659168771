using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;


namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The class StairFlight defines the Building Element StairFlight which is an zero-dimensional 
    ///  building element and defines a functional spatial connection between two spatial structure 
    ///  elements.
    /// </summary>
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class StairFlight : BuildingElement
    {

        #region constructor

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public StairFlight() : base()
        {
            // The type tag is the only thing that sets a stair flight apart from other building
            // elements here.
            this.cadType = CadGeometryType.IfcStairFlight;
        }

        /// <summary>
        /// Constructor for clone method.
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public StairFlight(StairFlight clone) : base(clone)
        {
        }

        #endregion

        #region overridden methods

        /// <summary>
        /// Clones this geometry.
        /// </summary>
        /// <returns>A clone of this geometry</returns>
        public override object Clone()
        {
            // StairFlight adds no fields, so the base copy constructor does all the copying.
            return new StairFlight(this);
        }

        #endregion

    }
}
