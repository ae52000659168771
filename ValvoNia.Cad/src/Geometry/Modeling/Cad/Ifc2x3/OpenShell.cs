namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description La classe IfcOpenShell definit un enclos physique qui est explicitement défini par un ensemble de frontiere de face orientées. 
    /// @date 20/04/2023

    using System.Xml.Serialization;

    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class OpenShell : ConnectedFaceSet
    {
        #region Constructeur et Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        public OpenShell()
        {
            // Differs from ConnectedFaceSet only in its type tag.
            cadType = CadGeometryType.IfcOpenShell;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public OpenShell(OpenShell clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new OpenShell(this);
        }
        #endregion
    }
}
