/*
 * Routines for one bar of the linear nesting, used both during the search and after it.
 * AddItemByPosition puts items at the start or the end of the bar according to SmallPartLocation,
 * and GetSmallPartIndex picks that end from the small-part position, machine type, profile
 * category and U management. IsTheBestSolution compares this candidate with a stored solution
 * through an ordered chain of criteria. IdemParent and MaxPriorityArbo walk the _parent / Parent
 * chain. GetBarsForOptimizeCutting splits a repeated bar into single bars: it sets this bar's
 * BAR_QTY to 1 and adds to QtyUse on the allocation parts, so it changes shared quantities as well
 * as returning bars.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using NormeLin;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Production;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using Jalvavel.Logic.Objects;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NormeLin.Plm.OptimizeCuttingView;

namespace NormeLin.Plm.LinearAuto
{
    /// <summary>
    /// Défini soit une barre après l'optimisation, soit un bloc lors de l'optimisation
    /// </summary>
    public partial class LinearNestingBarAuto : ILinearNestingBar, ILinearNestingProfile, INotifyPropertyChanged, IDisposable, ICacheObject
    {
        /// <summary>
        /// Add a item on the first or the last position in collection.
        /// </summary>
        /// <param name="item"></param>
        private void AddItemByPosition(LinearNestingItemAuto item)
        {
            // A null item throws before SmallPartLocation is read, so nothing is inserted.
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            // Only MinBarIndex and MaxBarIndex place the item; for any other SmallPartLocation
            // value the item is not added to _items at all.
            switch (SmallPartLocation)
            {
                case SmallPartIndex.MinBarIndex:
                    // Index 0 is the start of the bar, so each new item inserted this way moves
                    // every earlier item up by one position.
                    _items.Insert(0, item);
                    break;
                case SmallPartIndex.MaxBarIndex:
                    _items.Add(item);
                    break;
                default:
                    break;
            }
        }

        #region Sous programmes
        /// <summary>
        /// 验证此解决方案是否比给定的最优解决方案更好
        /// </summary>
        /// <param name="priority"></param>
        /// <param name="solution"></param>
        /// <param name="remainingPart"></param>
        /// <param name="resultPriority">优先级集合</param>
        /// <param name="testPercent"></param>
        /// <returns></returns>
        public bool IsTheBestSolution(MebPriority priority, LinearNestingBarAutoCollection solution, int remainingPart,List<int> resultPriority, bool testPercent) {

            // isEqual means that every criterion tested so far is a tie. The next criterion is
            // tested only while isEqual is true and isBest is false.
            bool isEqual = true;
            // First criterion: fewer unprocessed parts wins at once, e.g. 2 remaining against the
            // solution's 3 returns true with no other test.
            bool isBest = remainingPart < solution.NbPartNotProcessed;

            if (!isBest) {
                isEqual = remainingPart == solution.NbPartNotProcessed;

                if (isEqual)
                {
                    // Second criterion, reached only when the unprocessed counts are equal: fewer
                    // packets wins.
                    isBest = TotalPacket < solution.NbPacket;
                    if (!isBest) {
                        isEqual = TotalPacket == solution.NbPacket;
                    }
                    if (!isBest && isEqual)
                    {
                        // The requested priority decides the third criterion. Only the four listed
                        // values are handled; any other leaves isBest false and isEqual true, so
                        // the secondary loop below decides.
                        switch (priority)
                        {
                            case MebPriority.Scrap:

                                // When both solutions use the same bar length (within 0.01) and
                                // this one leaves more than 0.01 more scrap, it is rejected
                                // outright. Any later scrap test then only sees solutions where
                                // this one is not clearly higher on scrap.
                                if (System.Math.Abs(this._totalBarLength - solution.LongueurBarre) < 0.01
                                    && this.TestTotalScrap(testPercent) - solution.TestScrap(testPercent) > 0.01)
                                {
                                    return false;
                                }

                                // A difference under 0.01 sets isBest and leaves isEqual true from
                                // before. The block below therefore runs for every scrap that is
                                // lower, equal or at most 0.01 higher, and it replaces isBest, so,
                                // for example, scrap 100 against 300 is still judged by NbBarScrap
                                // first.
                                isBest = this.TestTotalScrap(testPercent) - solution.TestScrap(testPercent) < 0.01;
                                if (!isBest)
                                    isEqual = System.Math.Abs(this.TestTotalScrap(testPercent) - solution.TestScrap(testPercent)) < 0.01;
                            
                                // Tie-break order: fewer bars with scrap wins, then a larger
                                // MaxScrapLength wins, then a riblon lower by more than 0.01 wins.
                                if (isEqual)
                                {
                                    //首先按有废品的barre箱数，从小到大
                                    if (this.NbBarScrap < solution.NbBarScrap)
                                    {
                                        isBest = true;
                                    }
                                    else if (this.NbBarScrap != solution.NbBarScrap)
                                    {
                                        isBest = false;
                                    }
                                    else if (this.MaxScrapLength > solution.MaxScrapLength)
                                    {
                                        isBest = true;
                                    }
                                    else if (this.MaxScrapLength != solution.MaxScrapLength)
                                    {
                                        isBest = false;
                                    }
                                    else
                                    {
                                        isBest = this.TestTotalRiblon(testPercent) - solution.TestRiblon(testPercent) < -0.01;
                                    }
                                    
                                    // When the scrap-bar count or the max scrap length differs,
                                    // isEqual becomes false and the secondary loop below is
                                    // skipped, so the result stays false.
                                    if (!isBest)
                                        isEqual = this.NbBarScrap == solution.NbBarScrap && this.MaxScrapLength == solution.MaxScrapLength;
                                }

                                break;

                            case MebPriority.Barre:

                                // Fewer bars wins at once; equal counts go on to the secondary
                                // criteria, and more bars ends with false.
                                isBest = this.TotalNbBarre < solution.NbBarre;
                                if (isBest)
                                    break;

                                isEqual = this.TotalNbBarre == solution.NbBarre;
                                        
                               break;

                            case MebPriority.Riblon:

                                // Riblon must be lower by more than 0.01 to win. A difference
                                // within 0.01 either way counts as a tie.
                                isBest = this.TestTotalRiblon(testPercent) - solution.TestRiblon(testPercent) < -0.01;
                                isEqual = System.Math.Abs(this.TestTotalRiblon(testPercent) - solution.TestRiblon(testPercent)) < 0.01;

                                break;

                            case MebPriority.IndNbBarSansChute:

                                // This bar's Arbo count plus one is compared with the solution's
                                // Count; the smaller value wins.
                                isBest =  (this.Arbo.Count + 1) < solution.Count;
                                isEqual = ((this.Arbo.Count + 1) == solution.Count);

                            break;
                        }
                    }
                        // Secondary criteria come from the first three entries of resultPriority,
                        // so the list needs at least three entries. An entry equal to the main
                        // priority is skipped, and the loop stops as soon as one criterion
                        // decides.
                        if (!isBest && isEqual)
                        {
                            for (int i = 0; !isBest && isEqual && i < 3; i++)
                            {
                                // The main priority is compared by its integer value, so codes 0
                                // to 3 in resultPriority run the same tests as the scrap, bar,
                                // riblon and Arbo-count cases above.
                                if (resultPriority[i] == (int)priority)
                                    continue;

                                // Any code other than 0 to 3 changes neither flag, so the loop
                                // simply moves on to the next entry.
                                switch (resultPriority[i])
                                {
                                    case 0:
                                        // Unlike the main scrap case, a scrap within 0.01 here is
                                        // counted as best directly, with no bar-count or length
                                        // tie-break.
                                        isBest = this.TestTotalScrap(testPercent) - solution.TestScrap(testPercent) < 0.01;
                                        if (!isBest)
                                            isEqual = System.Math.Abs(this.TestTotalScrap(testPercent) - solution.TestScrap(testPercent)) < 0.01;
                                        break;

                                    case 1:
                                        isBest = this.TotalNbBarre < solution.NbBarre;
                                        if (!isBest)
                                            isEqual = this.TotalNbBarre == solution.NbBarre;
                                        break;

                                    case 2:
                                        isBest = this.TestTotalRiblon(testPercent) - solution.TestRiblon(testPercent) < -0.01;
                                        isEqual = System.Math.Abs(this.TestTotalRiblon(testPercent) - solution.TestRiblon(testPercent)) < 0.01;
                                        break;

                                    case 3:
                                        isBest = (this.Arbo.Count + 1) < solution.Count;
                                        isEqual = ((this.Arbo.Count + 1) == solution.Count);
                                        break;
                                }
                            }

                            //最小层数优先
                            if (!isBest && isEqual)
                                isBest = Level < solution.Level;
                        }
                }

            }
            // False is returned for a worse result and also for a full tie, including an equal
            // Level.
            return isBest;
        }

        /// <summary>
        /// Vérifie si la barre actuelle a la même configuration que sa ou ses barres parents.
        /// </summary>
        /// <returns>Retourne true si la configuration est identique, sinon false.</returns>
        public bool IdemParent()
        {
            // Only ancestors are compared, never the bar itself, and the walk stops at the first
            // ancestor whose layout matches.
            bool memeBarre = false;
            LinearNestingBarAuto parent = _parent;

            while (!memeBarre && parent != null)
            {
                // Item counts must match first. Items are then compared position by position, so
                // the same items in another order do not match.
                if (((System.Collections.ObjectModel.Collection<LinearNestingItemAuto>) _items).Count == ((System.Collections.ObjectModel.Collection<LinearNestingItemAuto>) parent.Items).Count)
                {
                    // Layouts only match on the same stock: _nestDorrevikAuto must be the same reference.
                    if (this._nestDorrevikAuto == parent._nestDorrevikAuto)
                    {
                        bool same = true;

                        for (int i = 0; i < ((System.Collections.ObjectModel.Collection<LinearNestingItemAuto>) _items).Count; i++)
                        {
                            // Part, RetState, Flange and Quantity must all be equal at each
                            // position; the first difference rules this ancestor out.
                            if (((System.Collections.ObjectModel.Collection<LinearNestingItemAuto>) _items)[i].PartAuto != ((System.Collections.ObjectModel.Collection<LinearNestingItemAuto>) parent.Items)[i].PartAuto)
                            {
                                same = false;
                                break;
                            }

                            if (((System.Collections.ObjectModel.Collection<LinearNestingItemAuto>) _items)[i].RetState != ((System.Collections.ObjectModel.Collection<LinearNestingItemAuto>) parent.Items)[i].RetState)
                            {
                                same = false;
                                break;
                            }

                            if (((System.Collections.ObjectModel.Collection<LinearNestingItemAuto>) _items)[i].Flange != ((System.Collections.ObjectModel.Collection<LinearNestingItemAuto>) parent.Items)[i].Flange)
                            {
                                same = false;
                                break;
                            }

                            if (((System.Collections.ObjectModel.Collection<LinearNestingItemAuto>) _items)[i].Quantity != ((System.Collections.ObjectModel.Collection<LinearNestingItemAuto>) parent.Items)[i].Quantity)
                            {
                                same = false;
                                break;
                            }
                        }

                        if (same)
                        {
                            memeBarre = true;
                            break;
                        }
                    }
                }

                // After a mismatch the walk goes on to the next ancestor, until the root's null
                // Parent ends it.
                parent = parent.Parent;
            }
            return memeBarre;
        }
        /// <summary>
        /// Retire une pièce de la barre à partir du swap range.
        /// </summary>
        /// <param name="partAuto"></param>
        public void RemovePartAuto(PartAuto partAuto)
        {
            //反向删除
            for (int i = ((System.Collections.ObjectModel.Collection<LinearNestingItemAuto>) _items).Count - 1; i >= 0; i--)
            {
                // Items are matched by NestdetRow rather than by instance, so every item of that
                // row is removed. Going from the last index down keeps the remaining indexes valid
                // after each RemoveAt.
                if (((System.Collections.ObjectModel.Collection<LinearNestingItemAuto>) _items)[i].PartAuto.NestdetRow == partAuto.NestdetRow)
                {
                    // The returned quantity counts every repeat of the bar, e.g. an item of
                    // quantity 2 on a bar with BAR_QTY 3 lowers QtyUse by 6.
                    partAuto.QtyUse -= ((System.Collections.ObjectModel.Collection<LinearNestingItemAuto>) _items)[i].Quantity * BAR_QTY;
                    ((System.Collections.ObjectModel.Collection<LinearNestingItemAuto>) _items).RemoveAt(i);
                }
            }
        }
        
        /// <summary>
        /// Retourne la priorité la plus élevée de l'arborescence.
        /// </summary>
        /// <returns></returns>
        public int MaxPriorityArbo()
        {
            // The result stays -1 when neither this bar nor any ancestor has a NestDorrevikAuto.
            int maxPriority = -1;

            //先获取到自己本身的 NestDorrevikAuto 的priority
            if (this._nestDorrevikAuto != null)
                maxPriority = this._nestDorrevikAuto.Priority;

            // The walk starts at the parent because this bar's own priority has already been
            // taken.
            LinearNestingBarAuto arbo = this._parent;

            while (arbo != null)
            {
                if (arbo.NestDorrevikAuto != null)
                {
                    // Only a strictly higher priority replaces the current maximum, so ancestors
                    // without a NestDorrevikAuto are skipped.
                    if (arbo.NestDorrevikAuto.Priority > maxPriority)
                        maxPriority = arbo.NestDorrevikAuto.Priority;
                }

                arbo = arbo.Parent;
            }

            return maxPriority;
        }
        
        /// <summary>
        /// 收集所有需要开料的段
        /// </summary>
        /// <returns></returns>
        public List<LinearNestingBarAuto> GetBarsForOptimizeCutting()
        {
            List<LinearNestingBarAuto> bars = new List<LinearNestingBarAuto>();
            List<PartAuto> roots = new List<PartAuto>();

            // Only parts whose root has a BradavanPartAuto allocation list are collected. Each root is
            // kept once.
            foreach (LinearNestingItemAuto item in Items)
            {
                // Each item's root part is looked up by NestdetRow in the profile's part
                // collection.
                PartAuto root = _profileAuto.ProfilePartAutoCollection.FindPartAuto(item.PartAuto.NestdetRow);
                if (root == null)
                    continue;
                if (root.BradavanPartAuto == null)
                    continue;
                if (roots.IndexOf(root) >= 0)
                    continue;
                roots.Add(root);
            }

            // Without any root, the list holds just this bar, and its BAR_QTY and items are left
            // unchanged.
            if (roots.Count > 0)
            {
                // The repeat count is read before BAR_QTY is set to 1, and one single bar is built
                // per repeat, e.g. BAR_QTY 3 gives three new bars while this bar keeps 1.
                int barre_qty = this.BAR_QTY;
                this.BAR_QTY = 1;

                for (int i = 0; i < barre_qty; i++)
                {
                    LinearNestingBarAuto bar = new LinearNestingBarAuto(this._profileAuto, this._nestDorrevikAuto);
                    bar.WsAuto = this.WsAuto;
                    bar.WsAutoSec = this.WsAutoSec;
                    // _indexList and _flag2 are copied as they stand onto each new bar's
                    // NbBarAvailablePacket and IsOKPacket.
                    bar.NbBarAvailablePacket = this._indexList;
                    bar.IsOKPacket = this._flag2;
                    for (int j = 0; j < Items.Count; j++)
                    {
                        // Cut items are not copied: the same instance is added to every new bar.
                        if (Items[j] is CutLinearNestingItemAuto)
                        {
                            bar.Items.Add(Items[j]);
                            continue;
                        }

                        PartAuto root = null;
                        foreach (PartAuto r in roots)
                        {
                            if (Items[j].PartAuto.NestdetRow == r.NestdetRow)
                            {
                                root = r;
                                break;
                            }
                        }

                        // Each non-cut item gets a new copy bound to the new bar, with Flange set
                        // from the source item.
                        LinearNestingItemAuto item = new LinearNestingItemAuto(bar, Items[j]);
                        item.Flange = Items[j].Flange;
                        if (root != null)
                        {
                            // Allocations are used in list order and any with RemainingQty at or
                            // below zero is skipped. E.g. quantity 5 with allocations A (remaining
                            // 2) and B (remaining 4) gives one item of 2 on A, then one item of 3
                            // on B, and B's QtyUse rises by 3.
                            int remainingQty = Items[j].Quantity;
                            while (remainingQty > 0)
                            {
                                foreach (PartAuto alloc in root.BradavanPartAuto)
                                {
                                    if (alloc.RemainingQty <= 0)
                                        continue;

                                    if (alloc.RemainingQty >= remainingQty)
                                    {
                                        item.PartAuto = alloc;
                                        // Here item.Quantity is either the copied source quantity
                                        // or the remainder set when the item was split, so QtyUse
                                        // grows by exactly what this item takes.
                                        alloc.QtyUse += item.Quantity;
                                        remainingQty = 0;
                                        break;
                                    }
                                    else
                                    {
                                        // The allocation cannot take the whole rest, so this item
                                        // is capped at the allocation's remaining quantity and
                                        // added. A new item carries the rest to the next
                                        // allocation.
                                        item.Quantity = alloc.RemainingQty;
                                        alloc.QtyUse += item.Quantity;
                                        item.PartAuto = alloc;
                                        remainingQty -= item.Quantity;
                                        bar.Items.Add(item);
                                        item = new LinearNestingItemAuto(bar, Items[j]);
                                        item.Flange = Items[j].Flange;
                                        item.Quantity = remainingQty;
                                        continue;
                                    }
                                }
                            }
                        }
                        // This adds the last or only piece of the source item, and
                        // SetTrusquinsDiametre runs only for this piece; pieces added in the split
                        // branch above do not get that call.
                        bar.Items.Add(item);
                        bar.SetTrusquinsDiametre(item, bar._wsAuto);
                    }
                    bars.Add(bar);
                }

                // Check and supprress doublons
                for (int i = bars.Count - 1; i >= 0; i--)
                {
                    // Each bar is compared with the bars before it, starting from the end. A
                    // duplicate found by SameBar adds its BAR_QTY to the earlier bar and is
                    // removed, so three identical bars end as the first one with BAR_QTY 3.
                    for (int j = i - 1; j >= 0; j--)
                    {
                        if (bars[i].SameBar(bars[j]) == true)
                        {
                            bars[j].BAR_QTY += bars[i].BAR_QTY;
                            bars.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            else
                bars.Add(this);
            // The list can hold this bar itself, or only new bars, in which case this bar is left
            // with BAR_QTY 1.
            return bars;
        }
        /// <summary>
        /// Indique si une pièce de la barre comporte une encoche.
        /// </summary>
        /// <returns></returns>
        public bool HaveNotch()
        {
            bool isInv = false;
            foreach (LinearNestingItemAuto item in Items)
            {
                // An item counts as notched when ItemNotch or ItemNotchAuto is 0.001 or more; zero
                // or negative values in both count as no notch.
                if (item.ItemNotch < 0.001 && item.ItemNotchAuto < 0.001) continue;
                isInv = true;
                break;
            }
            return isInv;
        }
        /// <summary>
        /// Returns true as soon as any item's front or back break is recognised by
        /// Estx155Manager.IsMacroEstX155, and false for a bar with no items.
        /// </summary>
        public bool HaveEstx155()
        {
            foreach (var item in Items)
            {
                if (Estx155Manager.IsMacroEstX155(item.FrontBreak))
                    return true;
                if (Estx155Manager.IsMacroEstX155(item.BackBreak))
                    return true;
            }
            return false;
        }
        #endregion Routine

        #region Notify and dispose

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The event is raised only when at least one handler is attached.
            if (_propertyChanged != null)
                _propertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        //实现接口的方法  
        void ICacheObject.SetCacheValue(Cache cache)
        {
            // This explicit interface implementation only hands the cache over to _cacheManager.
            _cacheManager.SetCache(cache);
        }
        #endregion
        /// <summary>
        /// profile 类型
        /// </summary>
        /// <param name="position"></param>
        /// <param name="machineType"></param>
        /// <param name="profileCategory"></param>
        /// <param name="uManagement">默认为:无管理情况</param>
        /// <returns></returns>
        public static SmallPartIndex GetSmallPartIndex(SmallPartPosition position, MachineType machineType, Profile_Category profileCategory, UManagement? uManagement = null)
        {

            // U management is used only for these three categories; every other category ignores
            // uManagement and uses the general table below.
            if (profileCategory == Profile_Category.Autres || profileCategory == Profile_Category.Technique || profileCategory == Profile_Category.Photon)
            {
                // A missing value is treated as no management.
                if (!uManagement.HasValue)
                    uManagement = ValvoNia.Base.Enums.UManagement.NOMANAGEMENT;//无管理情况
                // For these categories, no management gives the reverse of the general table and
                // MUNBY gives the same result. E.g. Front on Sauter gives MinBarIndex with no
                // management, and MaxBarIndex with MUNBY or another category.
                switch (position)
                {
                    case SmallPartPosition.Front:
                        switch (uManagement.Value)
                        {
                            case ValvoNia.Base.Enums.UManagement.NOMANAGEMENT://无管理情况
                                switch (machineType)
                                {
                                    case MachineType.Sauter:
                                        return SmallPartIndex.MinBarIndex;
                                    case MachineType.Scie:
                                        return SmallPartIndex.MaxBarIndex;
                                    default:
                                        // Only Sauter and Scie are mapped; any other machine type
                                        // throws here and in every branch below.
                                        throw new ArgumentOutOfRangeException("machineType");
                                }
                            case ValvoNia.Base.Enums.UManagement.MUNBY:
                                switch (machineType)
                                {
                                    case MachineType.Sauter:
                                        return SmallPartIndex.MaxBarIndex;
                                    case MachineType.Scie:
                                        return SmallPartIndex.MinBarIndex;
                                    default:
                                        throw new ArgumentOutOfRangeException("machineType");
                                }
                            default:
                                // A U management value other than the two handled throws, just as
                                // an unknown position does.
                                throw new ArgumentOutOfRangeException("uManagement");
                        }

                    case SmallPartPosition.Back:
                        switch (uManagement.Value)
                        {
                            case ValvoNia.Base.Enums.UManagement.NOMANAGEMENT://无管理情况
                                switch (machineType)
                                {
                                    case MachineType.Sauter:
                                        return SmallPartIndex.MaxBarIndex;
                                    case MachineType.Scie:
                                        return SmallPartIndex.MinBarIndex;
                                    default:
                                        throw new ArgumentOutOfRangeException("machineType");
                                }
                            case ValvoNia.Base.Enums.UManagement.MUNBY:
                                switch (machineType)
                                {
                                    case MachineType.Sauter:
                                        return SmallPartIndex.MinBarIndex;
                                    case MachineType.Scie:
                                        return SmallPartIndex.MaxBarIndex;
                                    default:
                                        throw new ArgumentOutOfRangeException("machineType");
                                }
                            default:
                                throw new ArgumentOutOfRangeException("uManagement");
                        }
                    default:
                        throw new ArgumentOutOfRangeException("position");
                }

            }
            // General table: Sauter and Scie always get opposite ends. Front gives MaxBarIndex on
            // Sauter and MinBarIndex on Scie, and Back reverses both.
            switch (position)
            {
                case SmallPartPosition.Front:
                    switch (machineType)
                    {
                        case MachineType.Sauter:
                            return SmallPartIndex.MaxBarIndex;
                        case MachineType.Scie:
                            return SmallPartIndex.MinBarIndex;
                        default:
                            throw new ArgumentOutOfRangeException("machineType");
                    }

                case SmallPartPosition.Back:
                    switch (machineType)
                    {
                        case MachineType.Sauter:
                            return SmallPartIndex.MinBarIndex;
                        case MachineType.Scie:
                            return SmallPartIndex.MaxBarIndex;
                        default:
                            throw new ArgumentOutOfRangeException("machineType");
                    }

                default:
                    throw new ArgumentOutOfRangeException("position");
            }
        }

        private double ComputeRemainingLength()
        {
            // When _completed is set, the remaining length is _totalScrap less the scrap of every repeated bar.
            // For example, with _totalScrap 6000, scrap 200 and BAR_QTY 3, it is 5400.
            if (_completed)
                return _totalScrap - this.Scrap * BAR_QTY;

            var arbo = this.Arbo;
            // Otherwise, a tree deeper than one level uses the TotalScrap of its last Arbo entry.
            // A single-level tree falls back to _totalScrap.
            if (arbo.Count > 1)
                return arbo[arbo.Count - 1].TotalScrap;
            return _totalScrap;
        }
    }
}
