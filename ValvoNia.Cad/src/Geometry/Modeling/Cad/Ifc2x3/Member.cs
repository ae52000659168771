namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description La classe Member definit une entité structurelle faite de plusieurs ELEMENTS assemblés comme COLONNES, MURS  ou POUTRES
    /// @date 20/04/2023

    using System.Xml.Serialization;

    [XmlRoot(Namespace = "Cad.Ifc2x3")]

    public class Member : BuildingElement
    {
        #region Constructeur et Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        public Member()
        {
            // Only the type tag differs from BuildingElement. There is no extra state.
            cadType = CadGeometryType.IfcMember;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public Member(Member clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new Member(this);
        }
        #endregion
    }
}
