using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    ///  The SolidModel is an abstract and an interface entity. Instances of objects of type SolidMode
    ///  shall not be created, instance are provided by the subtypes. It defines volumetric 
    ///  extensions to objects.  
    /// </summary>
    [XmlInclude( typeof(CsgSolid))]
    [XmlInclude( typeof(ManifoldSolidBrep))]
    [XmlInclude( typeof(SweptAreaSolid))]
    [XmlInclude( typeof(SweptDiskSolid))]
    [XmlRoot(Namespace="Cad.Ifc2x3")]
    public class SolidModel : GeometricRepresentationItem
    { 
        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SolidModel() : base()
        {
            // Instances of this base type are still possible here even though the summary calls it
            // abstract; the XmlInclude list names the subtypes the serializer accepts in its
            // place.
            this.cadType = CadGeometryType.IfcSolidModel;
        }

        /// <summary>
        /// Constructor for clone method.
        /// </summary>
        /// <param name="clone">The geometry to clone</param>
        public SolidModel(SolidModel clone) : base(clone)
        {
        }

        #endregion

        #region overridden methods

        /// <summary>
        /// Clones this geometry
        /// </summary>
        /// <returns>A clone of this geometry</returns>
        public override object Clone()
        {
            // Returns a plain SolidModel; subtypes override Clone so their own fields are not
            // lost.
            return new SolidModel(this);
        }

        #endregion

    }
}
