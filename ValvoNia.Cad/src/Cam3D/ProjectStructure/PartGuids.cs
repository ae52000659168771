/*
 * Keeps PartGuid entries under the PartGuid item type, and Clone goes through the copy
 * constructor, which clones every entry so the copy shares no PartGuid objects with the source.
 */
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    /// <summary>
    /// Holds PartGuid entries; Items and the copy constructor follow the same pattern as
    /// PartAssemblies.
    /// </summary>
    public class PartGuids : Cam3DList<PartGuid>
    {
        #region Override Methods
        public override List<PartGuid> Items
        {
            get { return new List<PartGuid>(this); }
        }
        #endregion

        #region Constructors
        public PartGuids()
            : base(ItemType.PartGuid)
        {
        }
        public PartGuids(PartGuids clone)
            : base(clone)
        {
            // Each entry is cloned on its own, so a later change to a copied PartGuid's
            // identifiers does not reach the source list.
            for (int c = 0; c < clone.Count; c++)
                this.Add((PartGuid)clone[c].Clone());
        }
        #endregion

        #region Cam3D Methods
        public override object Clone()
        {
            return new PartGuids(this);

        }
        #endregion
    }
}
