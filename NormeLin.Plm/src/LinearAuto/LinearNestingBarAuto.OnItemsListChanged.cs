/*
 * Keeps a nesting bar's derived state in step with its item list, and rolls bar totals up a chain
 * of parent bars. OnItemsListChanged handles additions, deletions and changes to quantity, sawing
 * or flange. It updates the rotation-by-90 state (_r90) through UpdateR90Flag and
 * RecomputeR90Flag, applies break tooling deltas, and refreshes the techno bar and SL on storage
 * bandsaw workstations. For flange changes it also reorders the items, and it then asks the
 * nesting manager to recompute the length. Other helpers compare bars, link a bar to its parent
 * and dispose bars up the chain. UpdateTotalScrap builds on the parent's totals, so those must be
 * current first.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Logic.Objects;
using System;
using System.ComponentModel;
using System.Linq;
using WorkstationType = ValvoNia.Base.WorkstationType;

namespace NormeLin.Plm.LinearAuto
{
    /// <summary>
    /// Correspond à un barre de profile
    /// </summary>
    public partial class LinearNestingBarAuto: ILinearNestingBar, ILinearNestingProfile, IDisposable, INotifyPropertyChanged, ICacheObject
    {
        #region Event Handler
        /// <summary>
        /// Evenement de modification de la liste des items
        /// </summary>
        private void OnItemsListChanged(object sender, ListChangedEventArgs e)
        {
            // Collects whether any branch needs the deltas and length refreshed, so SetItemDeltas
            // and ComputeLength run at most once, at the end of the handler.
            bool updateLength = false;

            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // Only the first item added sets the bar's alveol beam definition; later additions
                // leave it as it is.
                if (_items.Count == 1)
                {
                    _linearNestingParameters.AlveolBeamDefinition = _items[0].AlveolBeamDefinition;
                }

                // Rotation is considered only when the main workstation or the secondary one
                // supports CNC_R90.
                if (_wsAuto.CNC_R90 || _wsAutoSec?.CNC_R90 == true)
                {
                    // _r90 holds the rotation state: 0 means not yet decided, 1 means rotation
                    // applies, 2 means rotation is ruled out for the whole bar. Once it is 2,
                    // adding parts cannot change it, so the new part is only checked while _r90 is
                    // below 2.
                    if (_r90 < 2)
                    {
                        var barre = _items[e.NewIndex];

                        if (barre != null)
                        {
                            // The flag passed on reaches AutoRotation90 inside UpdateR90Flag and
                            // is true only when a secondary workstation with CNC_R90 exists. The
                            // result goes to the bar parameters, and to the item list parameters
                            // only in that secondary case.
                            UpdateR90Flag(barre, _wsAutoSec != null && _wsAutoSec.CNC_R90);
                            _linearNestingParameters.R90 = _r90 == 1;

                            if (_wsAutoSec != null)
                            {
                                if (_wsAutoSec.CNC_R90)
                                {
                                    _items.Parameters.R90 = _r90 == 1;
                                }
                            }
                        }
                    }
                }

                if (UseBreakToolingDelta())
                {
                    // Only the new item and its direct neighbours get a delta here; SetDelta takes
                    // next, current and previous in that order. For an insert at index 0 into
                    // three items, previous is null and next is Items[1].
                    var barItem = _items[e.NewIndex];

                    LinearNestingItemAuto nextBarItem = null, previousBarItem = null;

                    if (e.NewIndex > 0)
                    {
                        previousBarItem = Items[e.NewIndex - 1];
                    }

                    if (e.NewIndex < Items.Count - 1)
                    {
                        nextBarItem = Items[e.NewIndex + 1];
                    }

                    LinearNestingBreakTooling.SetDelta(
                        this,
                        nextBarItem,
                        barItem,
                        previousBarItem,
                        _items.Parameters,
                        WsAutoInternalList.CNC_SAWING_MACO,
                        WsAutoInternalList.CNC_NOTCH.ToInt32(),
                        true);
                }

                // SL depends on the first item's material and the largest cut thickness, which an
                // addition can change. _technoBar must be fetched before GetDynamicSl, which
                // passes it in its arguments.
                if (WsAutoInternalList.WsType == WorkstationType.WsType.NestStorageBandsaw)
                {
                    _technoBar = _linearNestingManager.GetTechnoBar(WsAutoInternalList.WorkstationTechnology);
                    LinearNestingParametersInternalList.Sl = GetDynamicSl();
                }

                updateLength = true;
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                if (_wsAuto.CNC_R90 || _wsAutoSec?.CNC_R90 == true)
                {
                    // At 0 nothing was decided, so there is nothing to undo. Otherwise the removed
                    // item may have been the deciding one, so the whole list is scanned again.
                    if (_r90 > 0)
                    {
                        RecomputeR90Flag();
                        _linearNestingParameters.R90 = _r90 == 1;

                        if (_wsAutoSec != null && _wsAutoSec.CNC_R90)
                        {
                            _items.Parameters.R90 = _r90 == 1;
                        }
                    }
                }

                if (UseBreakToolingDelta() && _items.Count > 0)
                {
                    SetItemDeltas();
                }

                if (WsAutoInternalList.WsType == WorkstationType.WsType.NestStorageBandsaw)
                {
                    _technoBar = _linearNestingManager.GetTechnoBar(WsAutoInternalList.WorkstationTechnology);
                    LinearNestingParametersInternalList.Sl = GetDynamicSl();
                }

                updateLength = true;
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                // Only quantity, sawing machining and flange changes affect the length. The name
                // is read for every ItemChanged event, so such events must carry a property
                // descriptor.
                if (e.PropertyDescriptor.Name == LinearNestingItem.IgNameQuantity ||
                    e.PropertyDescriptor.Name == LinearNestingItem.IgNameMachiningSawing ||
                    e.PropertyDescriptor.Name == LinearNestingItem.IgNameFlange)
                {
                    updateLength = true;
                }

                if (e.PropertyDescriptor.Name == LinearNestingItem.IgNameFlange)
                {
                    // Reordering needs at least two items; with a single item its position cannot
                    // change.
                    if (_items.Count > 1)
                    {
                        var itemModifier = _items[e.NewIndex];

                        if (itemModifier.Flange == Flange.None)
                        {
                            // An item that loses its flange goes to the last index when small
                            // parts sit at the maximum bar index.
                            if (SmallPartLocation == SmallPartIndex.MaxBarIndex)
                            {
                                _items.MoveItem(_items.Count - 1, itemModifier);
                            }
                            else
                            {
                                // Otherwise the scan starts at index 1 and stops one before the
                                // first unflanged item. With an unflanged item first found at
                                // index 2, i is 1. If none is found, i reaches Count and is pulled
                                // back to Count - 1.
                                int i = 1;
                                while (i < _items.Count)
                                {
                                    if (_items[i].Flange == Flange.None)
                                    {
                                        i--;
                                        break;
                                    }
                                    else
                                    {
                                        i++;
                                    }
                                }

                                if (i == _items.Count)
                                {
                                    i--;
                                }

                                _items.MoveItem(i, itemModifier);
                            }
                        }
                        else if (SmallPartLocation == SmallPartIndex.MaxBarIndex)
                        {
                            // A flanged item moves to the first index holding an unflanged item,
                            // capped at Count - 1. With flanges [F, None, None], i is 1.
                            int i = 0;

                            while (i < _items.Count - 1)
                            {
                                if (_items[i].Flange == Flange.None)
                                {
                                    break;
                                }

                                i++;
                            }

                            _items.MoveItem(i, itemModifier);
                        }
                        else
                        {
                            // When small parts are not at the maximum index, a flanged item goes
                            // to the front.
                            _items.MoveItem(0, itemModifier);
                        }
                    }
                }

                if (e.PropertyDescriptor.Name == LinearNestingItem.IgNameQuantity)
                {
                    // A quantity change refreshes the delta of that item and its neighbours, in
                    // the same way as an addition.
                    if (UseBreakToolingDelta())
                    {
                        var barItem = _items[e.NewIndex];

                        LinearNestingItemAuto nextBarItem = null, previousBarItem = null;

                        if (e.NewIndex > 0)
                        {
                            previousBarItem = Items[e.NewIndex - 1];
                        }

                        if (e.NewIndex < Items.Count - 1)
                        {
                            nextBarItem = Items[e.NewIndex + 1];
                        }

                        LinearNestingBreakTooling.SetDelta(this, nextBarItem, barItem, previousBarItem, _items.Parameters, WsAutoInternalList.CNC_SAWING_MACO, WsAutoInternalList.CNC_NOTCH.ToInt32(), true);
                    }
                }
            }

            if (updateLength)
            {
                // SetItemDeltas is skipped on an empty bar, but ComputeLength still runs so the
                // length reflects the removal.
                if (_items.Count > 0)
                {
                    SetItemDeltas();
                }

                _linearNestingManager.ComputeLength();
            }
        }

        /// <summary>
        /// Calcul SL dynamique en fonction de l'épaisseur à couper
        /// </summary>
        /// <returns></returns>
        private double GetDynamicSl()
        {
            // With no items there is no material or thickness, so the workstation's fixed CNC_SL
            // is returned.
            if (_items.Count == 0)
            {
                return WsAutoInternalList.CNC_SL;
            }

            // The material comes from the first item only, with -1 as the ToInt32 default. The
            // thickness is the largest cut thickness over all items.
            var arg = new WsAutoKerfArgs()
            {
                MatId = _items[0].PartAuto.NestdetRow.MAT_ID.ToInt32(-1),
                Thickness = _items.GetMaxCutThickness(),
                TechnoBar = _technoBar
            };
            return WsAutoInternalList.GetSl(arg);
        }
        #endregion

        #region Functions Private
        /// <summary>
        /// Mettre à jour les propriétés de la barre à utiliser dans les barres filles
        /// </summary>
        /// <param name="parent">Barre Parent</param>
        private void CopyParentTotals(LinearNestingBarAuto parent)
        {
            // Copies the parent's seven accumulated totals so the child starts from the same
            // running values.
            _totalNbBarre = parent.TotalNbBarre;
            _totalScrap = parent.TotalScrap;
            _totalRiblon = parent.TotalRiblon;
            _maxScrapLength = parent.MaxScrapLength;
            _totalBarLength = parent.TotalBarLength;
            _nbBarScrap = parent.NbBarScrap;
            _totalPacket = parent.TotalPacket;
        }

        private void RecomputeR90Flag()
        {
            // Starts again from undecided and replays UpdateR90Flag over the items in list order.
            // It stops at the first 2, because that value rules rotation out for the whole bar. An
            // empty list leaves 0.
            _r90 = 0;

            for (int i = 0; i < _items.Count; i++)
            {
                var item = _items[i];
                UpdateR90Flag(item, _wsAutoSec != null && _wsAutoSec.CNC_R90);

                if (_r90 == 2)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Mettre à jour Flag Rx90
        /// </summary>
        private void UpdateR90Flag(LinearNestingItemAuto item, bool r90 = false)
        {
            // Angle profiles on a workstation with CNC_ANGLE_FLANGE_CUT always get 1, regardless
            // of the item, even if an earlier item had set 2.
            if (_profileAuto.ProfileRow.PRF_CAT.ToProfileCategory().IsAngle())
            {
                if (_wsAuto.CNC_ANGLE_FLANGE_CUT)
                {
                    _r90 = 1;
                    return;
                }
            }

            LinearNestingBreakTooling bb, ff;
            // Yields the two end break toolings, bb and ff, as they apply under the item's return
            // state; both ends are then tested for web and flange cuts.
            OptimizeCuttingItem.ApplyRetState(item.Bar, item.RetState, item.FrontBreak, item.BackBreak, out bb, out ff);

            var isWeb = ff.IsWebCuts() || bb.IsWebCuts();
            var isFlange = ff.IsFlangeCuts() || bb.IsFlangeCuts();

            // Web cuts without any flange cut rule rotation out for the bar.
            if (isWeb && !isFlange)
            {
                _r90 = 2;
                return;
            }

            var nestdet = item.PartAuto.NestdetRow;

            // A part whose row refuses automatic rotation also rules rotation out for the bar.
            if (!nestdet.AutoRotation90(false, null, r90))
            {
                _r90 = 2;
                return;
            }

            // A part with flange cuts sets rotation; a part with neither leaves _r90 unchanged, so
            // one part alone never clears an earlier state.
            if (isFlange)
            {
                _r90 = 1;
            }
        }

        /// <summary>
        /// Définier parent
        /// </summary>
        private void SetParent(LinearNestingBarAuto parent)
        {
            // Each call adds one to the parent's NbChild, which Dispose takes back. A root bar is
            // level 1 and a child is one level below its parent.
            _parent = parent;

            if (_parent != null)
            {
                _parent.NbChild++;
            }

            if (_parent == null)
            {
                _level = 1;
            }
            else
            {
                _level = _parent.Level + 1;
            }
        }

        /// <summary>
        /// Détermine si le delta des outils de coupe doit être calculé
        /// </summary>
        private bool UseBreakToolingDelta()
        {
            // The delta is needed when the notch mode is 2 or 3, when a sawing value is positive,
            // when an alveol beam is defined, or when common cut is set on the parameters or on
            // _linearNestingParametersSec; it is skipped only if none of these holds.
            if (WsAutoInternalList.CNC_NOTCH.ToInt32() != 3)
            {
                if (WsAutoInternalList.CNC_NOTCH.ToInt32() != 2)
                {
                    if (WsAutoInternalList.CNC_SAWING_MACO <= 0)
                    {
                        if (LinearNestingParameters.AlveolBeamDefinition == null)
                        {
                            if (!LinearNestingParameters.CommonCut)
                            {
                                return _linearNestingParametersSec?.CommonCut == true;
                            }
                        }
                    }
                }
            }

            return true;
        }

        public bool ContainCut()
        {
            // Returns true at the first cut item found; an empty list gives false.
            foreach (var item in _items)
            {
                if (item is CutLinearNestingItemAuto)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Test if two bar is the same
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool SameBar(LinearNestingBarAuto other)
        {
            // The workstation and each NestdetRow are compared by reference, and NestDorrevikAuto
            // by Equals. Items are compared position by position, so the same parts in a different
            // order count as different bars. other must not be null.
            if (_wsAuto != other.WsAuto)
            {
                return false;
            }

            if (_items.Count != other.Items.Count)
            {
                return false;
            }

            if (!_nestDorrevikAuto.Equals(other.NestDorrevikAuto))
            {
                return false;
            }

            for (int i = 0; i < _items.Count; i++)
            {
                if (_items[i].PartAuto.NestdetRow != other.Items[i].PartAuto.NestdetRow)
                {
                    return false;
                }
                if (_items[i].RetState != other.Items[i].RetState)
                {
                    return false;
                }
                if (_items[i].Quantity != other.Items[i].Quantity)
                {
                    return false;
                }
                if (_items[i].Flange != other.Items[i].Flange)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Destructeur : Détruit et Retire les objects
        /// </summary>
        public void Dispose()
        {
            // Nothing is released while the bar still has children or is part of a solution.
            if (NbChild == 0)
            {
                if (!_inSolution)
                {
                    _profileAuto.BarCompleted.Remove(this);
                    _profileAuto.BarNotProcessed.Remove(this);

                    if (_items != null)
                    {
                        // The handler is detached before the list is disposed, so this bar stops
                        // reacting to the list.
                        _items.ListChanged -= OnItemsListChanged;
                        _items.Dispose();
                        _items = null;
                    }

                    if (_linearNestingManager != null)
                    {
                        _linearNestingManager.Dispose();
                        _linearNestingManager = null;
                    }

                    if (_parent != null)
                    {
                        // The parent is released only when DisposeParent is set and this was its
                        // last child. The parent's own Dispose applies the same checks, so the
                        // release can climb further up the chain.
                        _parent.NbChild--;

                        if (DisposeParent)
                        {
                            if (_parent.NbChild == 0)
                            {
                                _profileAuto.BarCompleted.Remove(_parent);
                                _parent.Dispose();
                                _profileAuto.BarNotProcessed.Remove(_parent);

                                _parent = null;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        public void UpdateTotalScrap()
        {
            // Taille is the usable scrap, Scrap minus Riblon, taken only when it is not below a
            // -0.01 tolerance; nb then counts BAR_QTY bars. With Scrap 500, Riblon 20 and BAR_QTY
            // 3, Taille is 480 and nb is 3. With Scrap 10 and Riblon 20, both stay 0.
            var Taille = 0d;
            var Traverse = Riblon;
            var nb = 0;

            if ((Scrap - Traverse) > -0.01)
            {
                Taille = Scrap - Traverse;
                nb = BAR_QTY;
            }

            if (_parent == null)
            {
                // A root bar's totals are its own values times BAR_QTY; in the first example
                // above, the total scrap is 1500.
                _totalScrap = Scrap * BAR_QTY;
                _totalRiblon = Traverse * BAR_QTY;
                _totalBarLength = BarLength * BAR_QTY;
                _maxScrapLength = Taille;
                _nbBarScrap = nb;

                return;
            }

            // A child adds its own amounts to the parent's running totals, so the totals grow
            // along the chain.
            _totalScrap = _parent.TotalScrap + Scrap * BAR_QTY;
            _totalRiblon = _parent.TotalRiblon + Traverse * BAR_QTY;
            _totalBarLength = _parent.TotalBarLength + BarLength * BAR_QTY;
            _nbBarScrap = _parent.NbBarScrap + nb;

            // The maximum keeps the larger of the two, with a 0.01 tolerance in the child's
            // favour. Against a parent maximum of 480, a Taille of 479.995 still replaces it.
            if ((Taille - _parent.MaxScrapLength) > -0.01)
            {
                _maxScrapLength = Taille;
            }
            else
            {
                _maxScrapLength = _parent.MaxScrapLength;
            }
        }
    }
}
