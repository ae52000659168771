/*
 * Places an object by a relative axis placement, optionally relative to another LocalPlacement, so
 * placements can form a parent chain. New instances get a fresh Axis2Placement and no parent. The
 * copy constructor clones both the parent and the relative placement, so Clone copies the entire
 * parent chain.
 */
using System;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "Cad.Ifc2x3")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ObjectPlacement))]
    public class LocalPlacement : ObjectPlacement
    {
        private LocalPlacement placementRelTo;
        private Axis2Placement relativePlacement;

        public LocalPlacement PlacementRelTo
        {
            get { return this.placementRelTo; }
            set { this.placementRelTo = value; }
        }

        public Axis2Placement RelativePlacement
        {
            get { return this.relativePlacement; }
            set { this.relativePlacement = value; }
        }

        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public LocalPlacement()
        {
            cadType = CadGeometryType.IfcLocalPlacement;
            this.relativePlacement = new Axis2Placement();
            this.placementRelTo = null;
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public LocalPlacement(LocalPlacement clone)
            : base(clone)
        {
            if (clone.PlacementRelTo != null)
            {
                // Each parent's Clone runs this same constructor, so the copy recurses up the
                // chain. For example, cloning A placed relative to B, which is placed relative to
                // C, creates three new placements and shares none with the source.
                this.placementRelTo = (LocalPlacement)clone.PlacementRelTo.Clone();
            }
            if (clone.RelativePlacement != null)
            {
                this.relativePlacement = (Axis2Placement)clone.RelativePlacement.Clone();
            }
        }

        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new LocalPlacement(this);
        }

        #endregion
    }
}
