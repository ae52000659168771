namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description Classe d'objet de placement de pieces
    /// @date 29/05/2023

    using System.Xml.Serialization;

    /// <summary>
    /// The XmlInclude entries allow the Axis1 and Axis2 subclasses to be serialized through a
    /// Placement property.
    /// </summary>
    [XmlInclude(typeof(Axis1Placement))]
    [XmlInclude(typeof(Axis2Placement))]
    /// Sera la base des Axis1Placement et Axis2Placement qui heriteront de ses attributs 
    [XmlRoot(Namespace = "Cad.Ifc2x3")]

    public class Placement : GeometricRepresentationItem
    {
        /// <summary>
        /// A l'initialisation de l'objet, on initialise le type a IfcPlacement
        /// </summary>
        public Placement()
        {
            cadType = CadGeometryType.IfcPlacement;
            // Location defaults to a new CartesianPoint, so it is never null on a new object.
            Location = new CartesianPoint();
        }


        #region Properties
        // défini le point d'emplacement de la piece
        private CartesianPoint location;
        public CartesianPoint Location
        {
            get { return location; }
            set { location = value; }
        }
       #endregion


        #region constructors Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public Placement(Placement clone) : base(clone)
        {
            // The point is cloned, so moving the copy does not move the source. A null Location
            // stays null.
            if (clone.Location != null)
                Location = (CartesianPoint)clone.Location.Clone();
        }

        /// <summary>
        /// Subclasses rely on this copy constructor to copy Location.
        /// </summary>
        public override object Clone()
        {
            return new Placement(this);
        }
        #endregion
    }
}
