namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description La classe IfcOuterBoundaryCurve correspond à une limite d’enveloppe exterieure formée par une courbe coupant une surface plane.
    /// @date 20/04/2023

    using System.Xml.Serialization;

    /// <summary>
    /// Differs from BoundaryCurve only in its type tag.
    /// </summary>
    [XmlRoot(Namespace = "Cad.Ifc2x3")]

    public class OuterBoundaryCurve : BoundaryCurve
    {
        #region Constructeur et Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        public OuterBoundaryCurve()
        {
            cadType = CadGeometryType.IfcOuterBoundaryCurve;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public OuterBoundaryCurve(OuterBoundaryCurve clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new OuterBoundaryCurve(this);
        }
        #endregion
    }
}
