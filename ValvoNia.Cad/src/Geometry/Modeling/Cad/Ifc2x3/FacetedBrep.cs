/*
 * A manifold solid brep variant that adds no data. It only sets its own type tag for XML-created
 * instances. All copying is delegated to the ManifoldSolidBrep copy constructor, with Clone
 * returning a FacetedBrep.
 */
using System;

using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace= "Cad.Ifc2x3")]
    public class FacetedBrep : ManifoldSolidBrep
    {
        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public FacetedBrep()
        {
            cadType = CadGeometryType.IfcFacetedBrep;
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public FacetedBrep(FacetedBrep clone)
            : base(clone)
        {
        }

        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new FacetedBrep(this);
        }

        #endregion
    }
}
