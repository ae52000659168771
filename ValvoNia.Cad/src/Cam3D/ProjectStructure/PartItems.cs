/*
 * Holds a part's items and searches them by GUID string, by default order or by assembly id. Each
 * search walks the items in list order and reads their links afresh, returning the first match for
 * the single-result lookups.
 */
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class PartItems : Cam3DList<PartItem>
    {
        #region Override Methods
        public override List<PartItem> Items
        {
            // Returns a new list, so changes to it do not alter this collection.
            get { return new List<PartItem>(this); }
        }
        #endregion

        #region Constructors
        public PartItems()
            : base(ItemType.PartItem)
        {
        }
        public PartItems(PartItems clone)
            : base(clone)
        {
            // Items are cloned one by one, so the copy shares no PartItem with the source.
            for (int c = 0; c < clone.Count; c++)
                this.Add((PartItem)clone[c].Clone());
        }
        #endregion

        #region Cam3D Methods
        public override object Clone()
        {
            return new PartItems(this);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the first item with any GUID entry whose ExternalGuid equals extGuid by string
        /// value; items with a null GUID list are skipped.
        /// </summary>
        public PartItem FindByExternalGuidString(string extGuid)
        {
            foreach (PartItem pItem in this)
            {
                List<PartGuid> pGUIDs = pItem.GetGUIDs();
                if (pGUIDs != null)
                    if (pGUIDs.Count > 0)
                        foreach (PartGuid pGuid in pGUIDs)
                            if (pGuid.ExternalGuid == extGuid)
                                return pItem;
            }
            return null;
        }
        /// <summary>
        /// Same search as FindByExternalGuidString, but matched on InternalGuid.
        /// </summary>
        public PartItem FindByInternalGuidString(string intGuid)
        {
            foreach (PartItem pItem in this)
            {
                List<PartGuid> pGUIDs = pItem.GetGUIDs();
                if (pGUIDs != null)
                    if (pGUIDs.Count > 0)
                        foreach (PartGuid pGuid in pGUIDs)
                            if (pGuid.InternalGuid == intGuid)
                                return pItem;
            }
            return null;
        }

        /// <summary>
        /// Picks the first item whose Order is 0 or -1; null if there is none.
        /// </summary>
        public PartItem FindDefault()
        {
            PartItem result = null;
            foreach (PartItem pi in this)
                if (pi.Order == 0 || pi.Order == -1)
                {
                    result = pi;
                    break;
                }
            return result;
        }

        /// <summary>
        /// Returns null, never an empty list, when the collection is empty or no item's
        /// PartAssembly has this AssemblyId, so callers must test for null.
        /// </summary>
        public List<PartItem> FindByAssembly(int assemblyId)
        {
            List<PartItem> items = new List<PartItem>();
            if (this.Count > 0)
            {
                // The links are read on every call, so items added or relinked later are seen.
                foreach (PartItem pItem in this)
                {
                    PartAssembly pa = pItem.GetPartAssembly();
                    if (pa != null)
                        if (pa.AssemblyId == assemblyId)
                            items.Add(pItem);
                }
                if (items.Count > 0)
                    return items;
                else
                    return null;
            }
            return null;
        }
        #endregion
    }
}
