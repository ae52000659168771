namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description La classe OpeningStandardCase definit l’usage standard de la classe IfcOpeningElement qui decrit une certaine définition d’entité d’IFC
    /// @date 20/04/2023

    using System.Xml.Serialization;

    [XmlRoot(Namespace = "Cad.Ifc2x3")]

    public class OpeningStandardCase : OpeningElement
    {
        #region Constructeur et Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        public OpeningStandardCase()
        {
            // Sets the type tag. It runs after OpeningElement's constructor, so this value is the
            // one kept.
            cadType = CadGeometryType.IfcOpeningStandardCase;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public OpeningStandardCase(OpeningElement clone) : base(clone)
        {
        }

        /// <summary>
        /// Always returns an OpeningStandardCase.
        /// </summary>
        public override object Clone()
        {
            return new OpeningStandardCase(this);
        }
        #endregion
    }
}
