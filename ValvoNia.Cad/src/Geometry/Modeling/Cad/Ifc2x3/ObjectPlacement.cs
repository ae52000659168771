namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description Objet abstrait de positionnement de pieces selon differents scenario.
    /// @date 11/05/2023

    using System.Xml.Serialization;

    /// <summary>
    /// The XmlInclude lets a LocalPlacement be serialized where an ObjectPlacement is declared.
    /// </summary>
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    [XmlInclude(typeof(LocalPlacement))]
    public class ObjectPlacement : IfcCad3D
    {
        /// <summary>
        /// A l'initialisation de l'objet, on initialise le type  a IfcObjectPlacement
        /// </summary>
        public ObjectPlacement()
        {
            // Sets the type tag only. This class holds no geometry of its own.
            cadType = CadGeometryType.IfcObjectPlacement;
        }

        #region constructors Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public ObjectPlacement(ObjectPlacement clone) : base(clone)
        {

        }


        /// <summary>
        /// Clonage
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new ObjectPlacement(this);
        }
        #endregion
    }
}
