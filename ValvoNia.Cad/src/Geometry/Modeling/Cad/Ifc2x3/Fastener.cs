/*
 * An element component type with no data of its own. The parameterless constructor sets the
 * IfcFastener tag for XML use, and the copy constructor passes everything to ElementComponent.
 * What a clone carries therefore depends only on what the base copies.
 */
using System;

using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "Cad.Ifc2x3")]
    public class Fastener : ElementComponent
    {
        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public Fastener()
        {
            cadType = CadGeometryType.IfcFastener;
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public Fastener(Fastener clone)
            : base(clone)
        {
        }

        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new Fastener(this);
        }

        #endregion
    }
}
