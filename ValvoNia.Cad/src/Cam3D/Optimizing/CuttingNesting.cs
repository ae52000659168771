/*
 * Holds one cutting layout as a list of Cam3D items whose NestingItems child lists the placed
 * items, and links it to a nesting, a stock and a profile item by integer ids resolved through the
 * owning ItemCam3D. Subbars are tied to a parent bar only by a CuttingSubbarId on the parent's bar
 * items, so GetParentBar, GetRootBar and GetStock find that link by scanning the project's
 * cuttings. GetCuttingToolingsByItems walks each nesting item and its guids, transforms part
 * toolings into global placement, and recurses into the subbars of virtual items.
 * GetCuttingToolings flattens that result into one list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Graphics;

namespace ValvoNia.Cad.Cam3D.Optimizing
{
    /// <summary>
    /// The debugger line shows the id, the item type and the four fields that decide equality and
    /// the hash.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, NestingId={this.nestingId}, StockId={this.stockId}, Order={this.order}, Quantity={this.quantity}]")]
    public abstract class CuttingNesting :
        Cam3DList<ICam3DItem>, ICloneable, IEquatable<CuttingNesting>
    {
        #region Properties

        protected int order;
        public int Order
        {
            get { return order; }
            set { order = value; }
        }

        /// <summary>
        /// nestingId, stockId and profileItemId are resolved through ItemCam3D by GetNesting,
        /// GetStock and GetProfileItem, and any value below zero makes those lookups return null.
        /// </summary>
        protected int nestingId;
        public int NestingId
        {
            get { return nestingId; }
            set { nestingId = value; }
        }

        protected int stockId;
        public int StockId
        {
            get { return stockId; }
            set { stockId = value; }
        }

        protected int profileItemId;
        public int ProfileItemId
        {
            get => profileItemId;
            set => profileItemId = value;
        }

        protected int quantity;
        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        protected bool isValid;
        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        /// <summary>
        /// When true, GetStock, GetParentBar and GetRootBar follow the parent chain instead of this
        /// object's own stockId.
        /// </summary>
        protected bool isSubbar;
        public bool IsSubbar
        {
            get { return isSubbar; }
            set { isSubbar = value; }
        }

        /// <summary>
        /// This is also true for a subbar whose parent can't be found, and each read scans every
        /// cutting through GetParentBar.
        /// </summary>
        public bool IsRootBar
        {
            get { return GetParentBar() == null; }
        }

        public NestingItems NestingItems
        {
            get
            {
                // The first child of type NestingItem is returned, or null if the list has none.
                var item = GetItemByType(ItemType.NestingItem);
                return item == null ? null : (NestingItems)item;
            }
            set
            {
                var index = GetItemIndexByType(ItemType.NestingItem);
                // Replacing at the found index keeps a single NestingItems child, and Add runs
                // only when none exists yet.
                if (index > -1) SetItem(index, value);
                else Add(value);
            }
        }

        /// <summary>
        /// This cache is filled by GetGraphics through UpdateGraphics or set directly with
        /// SetGraphics.
        /// </summary>
        protected Jalvavel.Graphics.CuttingNestingObject graphics;

        #endregion

        #region Constructors

        public CuttingNesting() : base(ItemType.CuttingNesting)
        {
            // A value of -1 marks the ids as unset, which the lookup methods test with > -1, and
            // quantity starts at 1.
            this.order = -1;
            this.quantity = 1;
            this.nestingId = -1;
            this.stockId = -1;
            this.profileItemId = -1;
            this.isValid = true;
            this.isSubbar = false;
            // Each new instance starts with an empty NestingItems child, so the NestingItems
            // getter has something to return.
            this.Add(new NestingItems());
        }

        /// <summary>
        /// profileItemId is copied here, so GetProfileItem on a copy finds the same profile item.
        /// </summary>
        public CuttingNesting(CuttingNesting clone) : base(clone)
        {
            this.Order = clone.Order;
            this.profileItemId = clone.ProfileItemId;
            this.quantity = clone.Quantity;
            this.nestingId = clone.NestingId;
            this.stockId = clone.StockId;
            this.isValid = clone.IsValid;
            this.isSubbar = clone.IsSubbar;

            // Children are added as the results of their own Clone calls, one per index and in the
            // source's order.
            for (var i = 0; i < clone.Count; i++)
                this.Add((ICam3DItem)clone[i].Clone());
        }

        #endregion

        #region Statements

        public override object Clone()
        {
            return null;
        }

        public static bool operator ==(CuttingNesting left, CuttingNesting right)
        {
            // The casts to object compare references without re-entering this operator. Two nulls
            // are equal, and exactly one null is not.
            if ((object)left == null && (object)right == null) return true;
            if ((object)left == null || (object)right == null) return false;
            // Only NestingId, Order, StockId and Quantity count, while Id, flags and child items
            // are ignored, so two cuttings with NestingId 3, Order 0, StockId 2 and Quantity 1 are
            // equal whatever they contain.
            if (left.NestingId == right.NestingId)
                if (left.Order == right.Order)
                    if (left.StockId == right.StockId)
                        if (left.Quantity == right.Quantity)
                            return true;
            return false;
        }

        public static bool operator !=(CuttingNesting left, CuttingNesting right)
        {
            return !(left == right);
        }

        public bool Equals(CuttingNesting other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            // Objects of any other type, null included, are never equal.
            return other is CuttingNesting && this == (CuttingNesting)other;
        }
        /// <summary>
        /// The hash comes from the four fields compared above.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // The fields are folded in the same order as they are compared; for 3, 0, 2 and 1
                // the steps give 530, 16430, 509332 and then 15789293, and unchecked lets larger
                // values wrap instead of throwing.
                var hash = 17;
                hash = hash * 31 + NestingId;
                hash = hash * 31 + Order;
                hash = hash * 31 + StockId;
                hash = hash * 31 + Quantity;
                return hash;
            }
        }

        #endregion
        #region Methods
        public Nesting GetNesting()
        {
            // This returns null when the id is unset or the cutting is not attached to an
            // ItemCam3D.
            if (nestingId > -1)
                if (this.ItemCam3D != null)
                    return this.ItemCam3D.Optimizing.Nestings.GetItemById(nestingId);
                else return null;
            else return null;
        }

        /// <summary>
        /// GetGraphics calls this when the cache is empty or a refresh is forced.
        /// </summary>
        public abstract void UpdateGraphics();

        public NestingStock GetStock()
        {
            // A root bar reads its own stockId; a subbar ignores its own stockId and returns its
            // root bar's stock, or null if no root is found.
            if (isSubbar == false)
            {
                if (stockId > -1)
                    if (this.ItemCam3D != null)
                        return this.ItemCam3D.Optimizing.Stocks.GetItemById(stockId);
                    else return null;
                else return null;
            }
            else
            {
                var bar = GetRootBar();
                if (bar != null)
                    return bar.GetStock();
                else return null;
            }
        }

        public CuttingNesting GetParentBar()
        {
            CuttingNesting parentBar = null;
            if (isSubbar == true)
            {
                foreach (CuttingNesting item in this.ItemCam3D.Optimizing.Cuttings)
                {
                    if (item is BarNesting)
                        if (item.NestingItems != null)
                            foreach (var nestingItem in ((BarNesting)item).BarNestingItems)
                                if (nestingItem.CuttingSubbarId > -1 && nestingItem.CuttingSubbarId == id)
                                {
                                    parentBar = (CuttingNesting)item;
                                    return parentBar;
                                }
                }
                return parentBar;

            }
            else
            {
                return null;
            }
        }
        public CuttingNesting GetRootBar()
        {
            if (isSubbar == true)
            {
                // For subbar C whose parent B is also a subbar and whose grandparent A is not, the
                // loop steps to B and then to A and returns A; a chain that ends at a subbar with
                // no parent gives null.
                var bar = this;
                while (bar != null && bar.GetParentBar() != null)
                {
                    bar = bar.GetParentBar();
                    if (bar.IsSubbar == false)
                        return bar;
                }
                return null;

            }
            else
            {
                return this;
            }
        }

        public List<CuttingNesting> GetSubbars()
        {
            var subbars = new List<CuttingNesting>();
            if (this.NestingItems != null)
                if (this.NestingItems.Count > 0)
                    foreach (NestingItem nestingItem in this.NestingItems)
                    {
                        // Only virtual nesting items lead to subbars, and a virtual item whose
                        // subbar can't be resolved is skipped.
                        if (nestingItem.IsVirtualItem == true)
                        {
                            var subbar = nestingItem.GetSubbar();
                            if (subbar != null)
                                subbars.Add(subbar);
                        }
                    }
            // When no subbar is found, callers get null rather than an empty list.
            if (subbars.Count > 0)
                return subbars;
            return null;
        }

        public ProfileItem GetProfileItem()
        {
            if (this.profileItemId > -1)
                if (this.ItemCam3D != null)
                    return this.ItemCam3D.ProfileItems.CuttingProfileItems.GetItemById(profileItemId);
                else return null;
            else return null;
        }

        public CuttingProfileItem GetCuttingProfileItem()
        {
            // This does the same lookup as GetProfileItem but returns the result typed as
            // CuttingProfileItem.
            if (this.profileItemId > -1)
                if (this.ItemCam3D != null)
                    return this.ItemCam3D.ProfileItems.CuttingProfileItems.GetItemById(profileItemId);
                else return null;
            else return null;
        }

        public Profile GetProfile()
        {
            var profileItem = GetProfileItem();
            if (profileItem != null)
                return profileItem.GetProfile();
            return null;
        }

        public CuttingNestingObject GetGraphics(bool forceUpdate = false)
        {
            // The cache is rebuilt on demand, and the returned value is whatever the field holds
            // after UpdateGraphics, so it stays null unless UpdateGraphics assigns it.
            if (forceUpdate == true || this.graphics == null)
            {
                UpdateGraphics();
            }
            return this.graphics;
        }

        public void SetGraphics(CuttingNestingObject graphics)
        {
            this.graphics = graphics;
        }

        /// <summary>
        /// The result is keyed as cutting id, then nesting item id, then guid id, each mapped to
        /// that placement's toolings; bar 5 with item 2 placed by guid 7 lands in result[5][2][7],
        /// and subbar entries appear under their own cutting ids.
        /// </summary>
        public Dictionary<int, Dictionary<int, Dictionary<int, List<PartTooling>>>>
            GetCuttingToolingsByItems(ToolingType toolingType = ToolingType.Unknown)
        {
            var listIndex = new Dictionary<int, Dictionary<int, Dictionary<int, List<PartTooling>>>>();
            if (this.ItemCam3D != null)
            {
                // The outer entry for this cutting exists whenever ItemCam3D is set, even if there
                // are no nesting items.
                if (listIndex.ContainsKey(this.Id) == false)
                    listIndex.Add(this.Id, new Dictionary<int, Dictionary<int, List<PartTooling>>>());

                if (this.NestingItems != null)
                    if (this.NestingItems.Count > 0)
                        foreach (NestingItem nestItem in this.NestingItems)
                        {
                            if (listIndex[this.Id].ContainsKey(nestItem.Id) == false)
                                listIndex[this.Id].Add(nestItem.Id, new Dictionary<int, List<PartTooling>>());

                            if (nestItem.Guids != null)
                                if (nestItem.Guids.Count > 0)
                                {
                                    foreach (NestingItemGuid guid in nestItem.Guids)
                                    {
                                        if (listIndex[this.Id][nestItem.Id].ContainsKey(guid.Id) == false)
                                            listIndex[this.Id][nestItem.Id].Add(guid.Id, null);

                                        // The guid's global matrix and position carry each tooling
                                        // from part coordinates into its placed location.
                                        var itemPosition = guid.GetItemGlobalPosition();
                                        var itemMatrix = guid.GetItemGlobalMatrix();
                                        var symmetry = SymmetryType.None;
                                        if (nestItem is BarNestingItem)
                                        {
                                            // Only bar items carry a symmetry, and all other items
                                            // keep SymmetryType.None.
                                            symmetry = ((BarNestingItem)nestItem).Symmetry;
                                        }
                                        if (nestItem.IsVirtualItem == false)
                                        {
                                            var nestingPart = nestItem.GetNestingPart();
                                            if (nestingPart != null)
                                            {
                                                var part = nestingPart.GetPart();
                                                if (part != null)
                                                {
                                                    var toolings = part.GetToolings();
                                                    if (toolings != null)
                                                    {
                                                        var partToolings = new List<PartTooling>();
                                                        foreach (PartTooling tooling in toolings)
                                                        {
                                                            // ToolingType.Unknown acts as a wildcard that keeps
                                                            // every tooling type.
                                                            if (toolingType == ToolingType.Unknown || tooling.ToolingType == toolingType)
                                                            {
                                                                var newTooling = tooling.GetTransformedTooling(itemMatrix, itemPosition);
                                                                if (newTooling != null)
                                                                {
                                                                    // After transformation the plane is adjusted for the
                                                                    // item's mirrored placement.
                                                                    newTooling.Plane = Cam3DHelper
                                                                        .GetPlaneAfterPartSymmetry(newTooling.Plane,
                                                                            symmetry, null);

                                                                    partToolings.Add(newTooling);
                                                                }
                                                            }
                                                        }
                                                        // The list is stored even when the filter kept
                                                        // nothing, so a part with toolings of other types
                                                        // yields an empty list rather than null.
                                                        listIndex[this.Id][nestItem.Id][guid.Id] = partToolings;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            var subbar = nestItem.GetSubbar();
                                            if (subbar != null)
                                            {
                                                // A virtual item's toolings come from its subbar,
                                                // which recurses through any deeper subbars.
                                                var subListIndex = subbar.GetCuttingToolingsByItems(toolingType);
                                                if (subListIndex != null)
                                                {
                                                    foreach (var iKey in subListIndex.Keys)
                                                    {
                                                        if (listIndex.ContainsKey(iKey) == false)
                                                            listIndex.Add(iKey, new Dictionary<int, Dictionary<int, List<PartTooling>>>());
                                                        foreach (var jKey in subListIndex[iKey].Keys)
                                                        {
                                                            if (listIndex[iKey].ContainsKey(jKey) == false)
                                                                listIndex[iKey].Add(jKey, new Dictionary<int, List<PartTooling>>());
                                                            foreach (var kKey in subListIndex[iKey][jKey].Keys)
                                                            {
                                                                // During the merge, existing keys are never
                                                                // overwritten, so the first value for any cutting,
                                                                // item and guid triple wins.
                                                                if (listIndex[iKey][jKey].ContainsKey(kKey) == false)
                                                                    listIndex[iKey][jKey].Add(kKey, subListIndex[iKey][jKey][kKey]);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                        }
            }
            // The result is never null, and it is empty when ItemCam3D is null.
            return listIndex;
        }
        public List<PartTooling> GetCuttingToolings(ToolingType toolingType = ToolingType.Unknown)
        {
            // The result holds every tooling from every placement, in the dictionaries'
            // enumeration order.
            var toolings = new List<PartTooling>();
            var listIndex = GetCuttingToolingsByItems(toolingType);
            if (listIndex != null)
                if (listIndex.Count > 0)
                    foreach (var i in listIndex.Keys)
                        foreach (var j in listIndex[i].Keys)
                            foreach (var k in listIndex[i][j].Keys)
                                if (listIndex[i][j][k] != null)
                                    foreach (var tooling in listIndex[i][j][k])
                                    {
                                        toolings.Add(tooling);
                                    }

            return toolings;
        }
        #endregion
    }
}
