/*
 * Collection of AssemblyGuid entries. Its copy constructor clones each entry, so a copied list
 * shares no AssemblyGuid objects with its source. Its Items property returns a new list copied
 * from the collection.
 */
using ValvoNia.Cad.Cam3D.Index;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class AssemblyGuids : Cam3DList<AssemblyGuid>
    {
        public override List<AssemblyGuid> Items
        {
            get
            {
                return new List<AssemblyGuid>(this);
            }
        }

        public AssemblyGuids() : base(ItemType.AssemblyGuid)
        {
        }

        public AssemblyGuids(AssemblyGuids clone)
            : base(clone)
        {
            for (int i = 0; i < clone.Count; i++)
                Add((AssemblyGuid)clone[i].Clone());
        }

        public override object Clone()
        {
            return new AssemblyGuids(this);
        }
    }
}
