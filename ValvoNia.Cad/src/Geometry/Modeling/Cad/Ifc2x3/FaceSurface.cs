/*
 * Extends a face with an underlying surface and a sense flag, and through the Face constructors it
 * also carries the bound list. Its copy constructor clones the surface after the Face copy
 * constructor has deep-copied the bounds.
 */
using System;

using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "Cad.Ifc2x3")]
    public class FaceSurface : Face
    {
        private Surface surface;
        private Boolean sameSense;

        public Surface Surface
        {
            get { return this.surface; }
            set { this.surface = value; }
        }

        public Boolean SameSense
        {
            get { return this.sameSense; }
            set { this.sameSense = value; }
        }

        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public FaceSurface()
        {
            // Face's constructor ran first, creating an empty bound list and setting the tag to
            // IfcFace. This line replaces that tag.
            cadType = CadGeometryType.IfcFaceSurface;
            this.surface = new Surface();
            this.sameSense = true;
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public FaceSurface(FaceSurface clone)
            : base(clone)
        {

            this.sameSense = clone.SameSense;
            // A null source surface stays null in the copy instead of being replaced by a new
            // Surface.
            if (clone.Surface != null)
            {
                this.surface = (Surface)clone.Surface.Clone();
            }

        }

        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new FaceSurface(this);
        }

        #endregion
    }
}
