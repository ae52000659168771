/*
 * Collects PartErrors entries and finds them by part id or by part name. The copy constructor
 * makes a deep copy by cloning each entry of the source before adding it. Name lookups go through
 * the project structure of ItemCam3D, so they return null until the list belongs to one.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System.Collections.Generic;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.PartData
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Items={this.Items.Count}]")]
    public class PartErrorList : Cam3DList<PartErrors>
    {
        /// <summary>
        /// Each access builds a new List from the current entries, so changes to the returned list
        /// never reach this collection.
        /// </summary>
        public override List<PartErrors> Items => new List<PartErrors>(this);
        public List<PartErrors> PartErrors => new List<PartErrors>( this);
        public PartErrorList() : base(ItemType.PartErrorList){}
        public PartErrorList(PartErrorList clone) : base(clone)
        {
            for (int i = 0; i < clone.Count; i++)
                Add((PartErrors)clone[i].Clone());
        }

        public override object Clone()
        {
            return new PartErrorList(this);
        }

        public PartErrors FindByPartId(int partId)
        {

            // Returns the first match, so later entries with the same PartId are never reached.
            foreach (PartErrors err in this)
                if(err.PartId == partId)
                    return err;
            return null;
        }
        public PartErrors FindByPartName(string partName)
        {
            if (ItemCam3D != null)
                foreach (PartErrors err in this)
                {
                    if (err.PartId > -1)
                    {
                        Part part = ItemCam3D.ProjectStructure.Parts.GetItemById(err.PartId);

                        if (part != null && part.Name == partName)
                            return err;
                    }
                }
            return null;
        }
    }
}
