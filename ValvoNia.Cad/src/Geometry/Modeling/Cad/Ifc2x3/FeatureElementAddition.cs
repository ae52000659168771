/*
 * Sits between FeatureElement and ProjectionElement in the type chain and adds no fields. Copying
 * is left to FeatureElement and its base.
 */
using System;

using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "Cad.Ifc2x3")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProjectionElement))]
    public class FeatureElementAddition : FeatureElement
    {
        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public FeatureElementAddition()
        {
            // FeatureElement's constructor runs first and sets IfcFeatureElement, so this
            // assignment is what leaves a new instance tagged as an addition.
            cadType = CadGeometryType.IfcFeatureElementAddition;
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public FeatureElementAddition(FeatureElementAddition clone)
            : base(clone)
        {
        }

        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new FeatureElementAddition(this);
        }

        #endregion
    }
}
