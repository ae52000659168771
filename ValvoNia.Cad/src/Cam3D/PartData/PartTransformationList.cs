/*
 * Collects PartTransformations entries and finds them by part id or part name. Copying is deep,
 * since each entry is cloned before it is added. Name lookup needs ItemCam3D to reach the
 * project's parts and returns null when the list is not attached to one.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.PartData
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Items={this.Items.Count}]")]
    public class PartTransformationList : Cam3DList<PartTransformations>
    {
        public override List<PartTransformations> Items => new List<PartTransformations>(this);
        public List<PartTransformations> PartTransformations => new List<PartTransformations>(this);
        public PartTransformationList() : base(ItemType.PartTransformationList){}
        public PartTransformationList(PartTransformationList clone) : base(clone)
        {
            for (int i = 0; i < clone.Count; i++)
                Add((PartTransformations)clone[i].Clone());
        }

        public override object Clone()
        {
            return new PartTransformationList(this);
        }

        /// <summary>
        /// Linear scan that returns the first entry with the given PartId, or null when none
        /// matches or the list is empty.
        /// </summary>
        public PartTransformations FindByPartId(int partId)
        {
            foreach (PartTransformations err in this)
                if(err.PartId == partId)
                    return err;
            return null;
        }
        public PartTransformations FindByPartName(string partName)
        {
            if (ItemCam3D != null)
            {
                foreach (PartTransformations trans in this)
                {
                    // Entries with a negative PartId have no part to look up and are skipped, and
                    // an id that resolves to no Part is skipped as well.
                    if(trans.PartId > -1)
                    {
                        Part part = ItemCam3D.ProjectStructure.Parts.GetItemById(trans.PartId);

                        if (part != null && part.Name == partName)
                            return trans;
                    }                    
                }
            }    
            return null;
        }
    }
}
