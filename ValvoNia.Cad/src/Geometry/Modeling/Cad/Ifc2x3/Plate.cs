namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description Une IfcPlate(obsolete) correspond a la définition d’une entité d’IFC attachée à un EMPLACEMENT, = entité structurelle en forme de plaque ( laminee )
    /// @date 20/04/2023

    using System.Xml.Serialization;

    [XmlRoot(Namespace = "Cad.Ifc2x3")]

    public class Plate : BuildingElement
    {
        #region Constructeur et Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        public Plate()
        {
            // Adds only the type tag on top of BuildingElement.
            cadType = CadGeometryType.IfcPlate;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public Plate(Plate clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new Plate(this);
        }
        #endregion
    }
}
