/*
 * Groups the PartGeometry entries that belong to one part, identified by PartId, where -1 means no
 * part is assigned. Cloning copies the id and a clone of each geometry, and GetPart turns the id
 * back into a Part through ItemCam3D.
 */
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System.Diagnostics;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.PartData
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, PartId={this.partId}, Geometries={this.Geometries.Count}]")]
    public class PartGeometries : Cam3DList<PartGeometry>
    {

        public override List<PartGeometry> Items => new List<PartGeometry>(this);

        private int partId = -1;
        public int PartId { get => partId; set => partId = value; }
        public List<PartGeometry> Geometries => new List<PartGeometry>(this);
        public PartGeometries() : base(ItemType.PartGeometry)
        {
            partId = -1;
        }
        public PartGeometries(int partId) : this()
        {
            this.partId = partId;
        }
        public PartGeometries(PartGeometries clone) : base(clone)
        { 
            partId = clone.PartId;
            for(int i = 0; i< clone.Count; i++)
                Add((PartGeometry)clone[i].Clone());

        }

        public override object Clone()
        {
            return new PartGeometries(this);
        }
        public Part GetPart()
        {
            // Returns null without a lookup for the unassigned id -1 or any other negative id,
            // and, through the null-conditional, when the collection has no ItemCam3D.
            if (partId > -1)
                return ItemCam3D?.ProjectStructure.Parts.GetItemById(partId);
            return null;
        }
    }
}
