/*
 * A plain element subtype that is the XML-serializable parent of the addition and subtraction
 * feature types. Its includes let XmlSerializer handle both subtypes wherever a FeatureElement is
 * declared. It sets its own tag when created without arguments and leaves all copying to Element.
 */
using System;

using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "Cad.Ifc2x3")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FeatureElementAddition))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FeatureElementSubtraction))]
    public class FeatureElement : Element
    {
        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public FeatureElement()
        {
            cadType = CadGeometryType.IfcFeatureElement;
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public FeatureElement(FeatureElement clone)
            : base(clone)
        {
        }

        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new FeatureElement(this);
        }

        #endregion
    }
}
