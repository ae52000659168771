/*
 * Sits between FeatureElement and OpeningElement in the type chain and adds no fields, so
 * FeatureElement and its base handle all copying.
 */
using System;

using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "Cad.Ifc2x3")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OpeningElement))]

    public class FeatureElementSubtraction : FeatureElement
    {
        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public FeatureElementSubtraction()
        {
            // The FeatureElement constructor has already tagged the instance IfcFeatureElement.
            // This line overrides that tag so a new instance reports the subtraction type.
            cadType = CadGeometryType.IfcFeatureElementSubtraction;
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public FeatureElementSubtraction(FeatureElementSubtraction clone)
            : base(clone)
        {
        }

        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new FeatureElementSubtraction(this);
        }

        #endregion
    }
}
