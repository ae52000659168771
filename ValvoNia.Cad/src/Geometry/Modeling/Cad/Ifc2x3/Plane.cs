namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description La classe IfcPlane correspond au plan géométrique local donnée par un jeu de points Axis2Placement3D en coordonnées cartésienne locales
    /// @date 20/04/2023

    using System.Xml.Serialization;

    [XmlRoot(Namespace = "Cad.Ifc2x3")]

    public class Plane : ElementarySurface
    {
        #region Constructeur et Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        public Plane()
        {
            // Adds only the type tag. Position and the other data come from ElementarySurface.
            cadType = CadGeometryType.IfcPlane;
        }
            

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public Plane(Plane clone):base(clone)
        {
        }

        public override object Clone()
        {
            return new Plane(this);
        }
        #endregion
    }
}
