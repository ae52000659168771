/*
 * Adds a list of closed shells as voids to a manifold solid brep, and new instances start with an
 * empty list. The copy constructor builds a fresh list holding a clone of each shell. As a result,
 * Clone yields a brep whose voids are independent of the source.
 */
using System;
using System.Collections.Generic;

using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "Cad.Ifc2x3")]
    public class FacetedBrepWithVoids : ManifoldSolidBrep
    {
        private List<ClosedShell> voids;

        public List<ClosedShell> Voids
        {
            get { return this.voids; }
            set { this.voids = value; }
        }

        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public FacetedBrepWithVoids()
        {
            cadType = CadGeometryType.IfcFacetedBrepWithVoids;
            this.voids = new List<ClosedShell>();
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public FacetedBrepWithVoids(FacetedBrepWithVoids clone)
            : base(clone)
        {
            // With a null source list, the copy's list stays null. With, say, three shells in the
            // source, the copy gets three new shells in the same order.
            if (clone.Voids != null)
            {
                this.voids = new List<ClosedShell>();
                foreach (ClosedShell test in clone.Voids)
                {
                    this.voids.Add((ClosedShell)test.Clone());
                }
            }
        }

        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new FacetedBrepWithVoids(this);
        }

        #endregion
    }
}
