/*
 * Collects PartGeometries groups and looks one up by part id or by part name. The copy constructor
 * clones every group, and through it each geometry, before adding it. Name lookups resolve each
 * group's PartId through the ItemCam3D project structure.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.PartData
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Items={this.Items.Count}]")]
    public class PartGeometryList : Cam3DList<PartGeometries>
    {
        /// <summary>
        /// Both properties return a fresh List copy of the groups, so editing the result does not
        /// change this collection.
        /// </summary>
        public override List<PartGeometries> Items => new List<PartGeometries>(this);
        public List<PartGeometries> PartGeometries => new List<PartGeometries>(this);
        public PartGeometryList() : base(ItemType.PartGeometryList) { }
        public PartGeometryList(PartGeometryList clone) : base(clone)
        {
            for (int i = 0; i < clone.Count; i++)
                Add((PartGeometries)clone[i].Clone());
        }

        public override object Clone()
        {
            return new PartGeometryList(this);
        }

        public PartGeometries FindByPartId(int partId)
        {
            foreach (PartGeometries err in this)
                if (err.PartId == partId)
                    return err;
            return null;
        }
        public PartGeometries FindByPartName(string partName)
        {
            if (ItemCam3D != null)
                foreach (PartGeometries err in this)
                {
                    if (err.PartId > -1)
                    {
                        Part part = ItemCam3D.ProjectStructure.Parts.GetItemById(err.PartId);

                        // Names are compared with string ==, which is ordinal and case-sensitive,
                        // and the first group whose part matches is returned.
                        if (part != null && part.Name == partName)
                            return err;
                    }
                }
            return null;
        }
    }
}
