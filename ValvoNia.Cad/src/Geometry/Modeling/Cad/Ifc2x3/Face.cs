/*
 * Models a face as a list of bounds, and the parameterless constructor starts that list empty.
 * Clone uses the copy constructor, which rebuilds the list with a cloned bound for each source
 * entry. As a result, the copy and the original share no FaceBound objects.
 */
using System;
using System.Collections.Generic;

using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "Cad.Ifc2x3")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FaceSurface))]
    public class Face : TopologicalRepresentationItem
    {

        private List<FaceBound> bounds;

        public List<FaceBound> Bounds
        {
            get { return this.bounds; }
            set { this.bounds = value; }
        }

        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public Face()
        {
            cadType = CadGeometryType.IfcFace;
            this.bounds = new List<FaceBound>();
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public Face( Face clone ) : base( clone )
        {
            // A null source list leaves this list null, while an empty source list yields a new
            // empty list.
            if (clone.Bounds != null)
            {
                this.bounds = new List<FaceBound>();
                foreach (FaceBound test in clone.Bounds)
                {
                    // Clone dispatches on the runtime type, so a FaceOuterBound entry comes back
                    // as a FaceOuterBound even though the list is typed FaceBound. With two bounds
                    // in the source, the copy holds two new bounds in the same order.
                    this.bounds.Add((FaceBound)test.Clone());
                }
            }
        }

        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new Face(this);
        }

        #endregion
    }
}
