/*
 * Holds a solid bounded by one outer ClosedShell, for XML serialization. The default constructor
 * starts it with an empty shell, and Clone builds a copy whose shell comes from the source shell's
 * own Clone.
 */
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// @description Manifold solid B-rep
    /// @date 28/04/2023

    using System.Xml.Serialization;

    /// <summary>
    /// Lets the XmlSerializer read and write the two faceted subtypes wherever this type is
    /// declared.
    /// </summary>
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    [XmlInclude(typeof(FacetedBrep))]
    [XmlInclude(typeof(FacetedBrepWithVoids))]
    public class ManifoldSolidBrep : SolidModel
    {

        #region Constructeur et Clone

        /// <summary>
        /// Constructeur
        /// </summary>
        ///
        public ManifoldSolidBrep()
        {
            cadType = CadGeometryType.IfcManifoldSolidBrep;
            Outer = new ClosedShell();
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="clone"></param>
        public ManifoldSolidBrep(ManifoldSolidBrep clone) : base(clone)
        {
            // The default constructor is skipped here, so a source with no shell gives a copy
            // whose Outer is null.
            if (clone.Outer != null)
                Outer = (ClosedShell)clone.Outer.Clone();;
        }
        
        public override object Clone()
        {
            return new ManifoldSolidBrep(this);
        }

        #endregion

        private ClosedShell outer;
        public ClosedShell Outer
        {
            get { return outer; }
            set { outer = value; }
        }
    }
}
