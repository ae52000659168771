/*
 * Holds the items of an assembly and finds them by GUID string, by a default order value or by
 * linked drawing. Each search walks the list in order and returns the first match, except
 * FindByDrawing, which collects every match.
 */
using ValvoNia.Cad.Cam3D.Index;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class AssemblyItems : Cam3DList<AssemblyItem>
    {
        public override List<AssemblyItem> Items
        {
            get
            {
                return new List<AssemblyItem>(this);
            }
        }

        public AssemblyItems() : base(ItemType.AssemblyItem)
        {
        }

        public AssemblyItems(AssemblyItems clone)
            : base(clone)
        {
            for (int i = 0; i < clone.Count; i++)
                Add((AssemblyItem)clone[i].Clone());
        }

        public override object Clone()
        {
            return new AssemblyItems(this);
        }

        /// <summary>
        /// Compares the ExternalGuid of each item's GUID using ordinal string equality, and returns
        /// null when no item matches.
        /// </summary>
        public AssemblyItem FindByExternalGuidString(string extGuid)
        {
            foreach (AssemblyItem assemblyItem in this)
                if (assemblyItem.GetGUID().ExternalGuid == extGuid)
                    return assemblyItem;
            return null;
        }

        /// <summary>
        /// Items with no GUID are skipped.
        /// </summary>
        public AssemblyItem FindByInternalGuidString(string intGuid)
        {
            foreach (AssemblyItem assemblyItem in this)
                if (assemblyItem.GetGUID() != null && assemblyItem.GetGUID().InternalGuid == intGuid)
                    return assemblyItem;
            return null;
        }

        /// <summary>
        /// An Order of 0 or -1 marks the default item. The first such item in list order is
        /// returned, and null is returned when no item has either value.
        /// </summary>
        public AssemblyItem FindDefault()
        {
            AssemblyItem aitem = default(AssemblyItem);
            foreach (AssemblyItem assemblyItem in this)
                if (assemblyItem.Order == 0 || assemblyItem.Order == -1)
                {
                    aitem = assemblyItem;
                    break;
                }
            return aitem;
        }

        public List<AssemblyItem> FindByDrawing(int drawingId, Cam3DIndexContext indexContext = null)
        {
            List<AssemblyItem> aitems = new List<AssemblyItem>();
            foreach (AssemblyItem assemblyItem in this)
            {
                AssemblyDrawing adrawing = assemblyItem.GetAssemblyDrawing(indexContext);
                if (adrawing != null)
                    if (adrawing.DrawingId == drawingId)
                        aitems.Add(assemblyItem);
            }
            // No match gives null instead of an empty list, so callers must check for null.
            if (aitems.Count > 0)
                return aitems;
            return null;
        }
    }
}
