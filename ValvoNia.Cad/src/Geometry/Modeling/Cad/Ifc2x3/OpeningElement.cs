namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description La classe OpeningElement precise la definition d’un element d’IFC attaché à un emplacement, l’élément d’ouverture étant rattaché à une zone spécifique.
    /// @date 20/04/2023

    using System.Xml.Serialization;

    /// <summary>
    /// The XmlInclude lets an OpeningStandardCase be serialized through an OpeningElement property.
    /// </summary>
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    [XmlInclude(typeof(OpeningStandardCase))]
    public class OpeningElement : FeatureElementSubtraction
    {
        #region Constructeur et Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        public OpeningElement()
        {
            // Sets the type tag only. The geometry and placement come from
            // FeatureElementSubtraction.
            cadType = CadGeometryType.IfcOpeningElement;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public OpeningElement(OpeningElement clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new OpeningElement(this);
        }
        #endregion
    }
}
