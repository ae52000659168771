/*
 * Represents a half-space by a base surface and an agreement flag, and is the XML parent for the
 * boxed and polygon-bounded variants. New instances start with no surface and the flag set to
 * true. Clone deep-copies the surface through the copy constructor.
 */
using System;

using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "Cad.Ifc2x3")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BoxedHalfSpace))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PolygonalBoundedHalfSpace))]
    public class HalfSpaceSolid : GeometricRepresentationItem
    {
        private Surface baseSurface;
        private Boolean agreementFlag;

        public Surface BaseSurface
        {
            get { return this.baseSurface; }
            set { this.baseSurface = value; }
        }

        public Boolean AgreementFlag
        {
            get { return this.agreementFlag; }
            set { this.agreementFlag = value; }
        }

        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public HalfSpaceSolid()
        {
            cadType = CadGeometryType.IfcHalfSpaceSolid;
            // No Surface is created here, so BaseSurface is null until assigned and any code
            // reading it must handle that.
            this.baseSurface = null;
            this.agreementFlag = true;
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public HalfSpaceSolid(HalfSpaceSolid clone)
            : base(clone)
        {
            this.agreementFlag = clone.AgreementFlag;
            // A null source surface stays null in the copy. Otherwise the virtual Surface.Clone
            // keeps a derived surface's runtime type.
            if (clone.BaseSurface != null)
            {
                this.baseSurface = (Surface)clone.BaseSurface.Clone();
            }

        }

        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new HalfSpaceSolid(this);
        }

        #endregion
    }
}
