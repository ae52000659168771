/*
 * Binds a set of transformations from Cam3DItemTransformations to a part, storing the part id in
 * the inherited cam3DItemId field that PartId exposes. Both getters resolve that id through the
 * parts of ItemCam3D's project structure. They return null when the id is negative or ItemCam3D is
 * null.
 */
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.PartData
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, PartId={this.cam3DItemId}, PartTransformations={this.Transformations.Count}]")]
    public class PartTransformations : Cam3DItemTransformations
    {
        public int PartId { get => cam3DItemId; set => cam3DItemId = value; }
        public PartTransformations() : base(ItemType.PartTransformation) { }
        public PartTransformations(int partId) : base(partId) 
        {}
        public PartTransformations(PartTransformations clone) : base(clone) { }

        public override object Clone()
        {
            return new PartTransformations(this);
        }

        public override ICam3DItem GetCam3DItem()
        {
            if(Cam3DItemId > -1)            
               return ItemCam3D?.ProjectStructure.Parts.GetItemById(Cam3DItemId);
            return null;
        }
        public override ProfileItems.ProfileItem GetProfileItem()
        {
            if(Cam3DItemId > -1)
            {
                
                ProjectStructure.Part part = ItemCam3D?.ProjectStructure.Parts.GetItemById(Cam3DItemId);
                if(part == null)
                    return null;
                // The profile item comes from the resolved part itself, and a part id with no
                // matching Part yields null instead.
                return part.GetProfileItem();
            }
            return null;
        }
    }
}
