namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3

{
    using System.Xml.Serialization;

    /// <summary>
    /// The XmlInclude lets a CartesianPoint be serialized through a Point property.
    /// </summary>
    [XmlInclude(typeof(Ifc2x3.CartesianPoint))]
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class Point : GeometricRepresentationItem
    {
        /// <summary>
        /// A l'initialisation de l'objet, on initialise le type
        /// </summary>
        public Point()
        {
            // The type tag set here is the one every Point reports, unless a subclass constructor
            // overrides it afterwards.
            cadType = CadGeometryType.IfcDirection;
        }


        #region constructors Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public Point(Point clone) : base(clone)
        {        
        }

        public override object Clone()
        {
            return new Point(this);
        }
        #endregion
    }
}
