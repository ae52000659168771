using Core = ValvoNia;
using Data = NormeLin;
namespace NormeLin.Plm.LinearAuto
{

    using System;
    using System.Collections.Generic;
    using Core.Base.Extensions;

    using Data.Plm.LinearNesting;
    using Data.Plm.Nestdet;

    public partial class LinearNestingBarAuto : ILinearNestingBar, ICacheObject
    {
        /// <summary>
        /// Sets the trusquins diametre.
        /// </summary>
        /// <param name="item">The item.</param>
        public void SetTrusquinsDiametre(LinearNestingItemAuto item, WsAuto wsAuto)
        {
            #region IsEqualAngles
            item.IsEqualAngle = _nestDorrevikAuto.IsEqualAngle();
            #endregion

            #region NOTCH
            // Notch tools are merged only on a COU workstation whose CNC_NOTCH is 2.
            if (WsAutoInternalList.WsType == ValvoNia.Base.WorkstationType.WsType.COU && WsAutoInternalList.CNC_NOTCH.ToInt32() == 2)
            {
                notchTools = NotchToolList.Union(notchTools, item.PartAuto.BradavanNotchTool(wsAuto.WsID));

                // checkNotch is only ever lowered here. Once false, later checks are skipped and it stays
                // false.
                if (checkNotch)
                    checkNotch = notchTools.IsValid();
            }
            #endregion

            #region TRUSQUINS
            if (wsAuto.CNC_DIA || wsAuto.CNC_TRU)
            {
                // The diameter sets grow with every item added, so the limits below apply to the
                // whole bar rather than to one part.
                holeTools1.CustomUnionWith(item.BradavanWebDiametersAfterPartSymmetry);
                holeTools2.CustomUnionWith(item.BradavanTopFlangeDiametersAfterPartSymmetry);
                holeTools3.CustomUnionWith(item.BradavanBottomFlangeDiametersAfterPartSymmetry);
                holeTools4.CustomUnionWith(item.BradavanBackWebDiametersAfterPartSymmetry);
            }


            // With CNC_DIA, the number of collected entries on each face must not exceed that
            // face's maximum. For example, 4 web entries against DIA_MAX_AME 3 fails.
            if (wsAuto.CNC_DIA)
            {
                if (checkNotch)
                    checkNotch =
                    holeTools1.Count <= wsAuto.DIA_MAX_AME
                    &&
                    holeTools4.Count <= wsAuto.DIA_MAX_AME_ARRIERE
                    &&
                    holeTools3.Count <= wsAuto.DIA_MAX_AILE_INF
                    &&
                    holeTools2.Count <= wsAuto.DIA_MAX_AILE_SUP;
            }

            // With CNC_TRU, each face's set is checked against its own TRU maximum.
            if (wsAuto.CNC_TRU)
            {
                if (checkNotch)
                    checkNotch =
                    holeTools1.CheckTrusquinMax(wsAuto.TRU_MAX_AME)
                    &&
                    holeTools4.CheckTrusquinMax(wsAuto.TRU_MAX_AME_ARRIERE)
                    &&
                    holeTools3.CheckTrusquinMax(wsAuto.TRU_MAX_AILE_INF)
                    &&
                    holeTools2.CheckTrusquinMax(wsAuto.TRU_MAX_AILE_SUP);
            }
            #endregion

            #region SetupWorkstation
            // Setup stations are only chosen when CNC_NOTCH is 3 and this workstation offers at
            // least one setup station.
            if (WsAutoInternalList.CNC_NOTCH.ToInt32() == 3 && wsAuto.SetupPossibleWs.Count > 0)
            {
                if (item.PartAuto.NestdetRow.GetSetupWs(WsAutoInternalList.CNC_NOTCH_ANGLE_CUTTING).Count > 0)
                {
                    // Cleanup of items that no longer meet the criteria
                    if (setupPossible.Count > 0)
                    {
                        // Walk backwards so that RemoveAt does not shift a not-yet-checked entry
                        // into the current index and skip it.
                        for (int i = setupPossible.Count - 1; i >= 0; i--)
                            if (!item.PartAuto.NestdetRow.GetSetupWs(WsAutoInternalList.CNC_NOTCH_ANGLE_CUTTING).Contains(setupPossible[i]))
                                setupPossible.RemoveAt(i);
                    }
                    else
                    {
                        // Add new items
                        foreach (var oSetupWs in item.PartAuto.NestdetRow.GetSetupWs(WsAutoInternalList.CNC_NOTCH_ANGLE_CUTTING))
                        {
                            if (WsAutoInternalList.SetupPossibleWs.IndexOf(oSetupWs) >= 0)
                            {
                                setupPossible.Add(oSetupWs);
                            }
                        }
                    }

                    // The first remaining station becomes CNC_NOTCH_SUPN. If no station is left,
                    // _flag1 is set instead.
                    if (setupPossible.Count > 0)
                        CNC_NOTCH_SUPN = (int)setupPossible[0];
                    else
                        _flag1 = true;
                }
            }
            #endregion
        }
        /// <summary>
        /// Gets the distinct part identifiers of the bar.
        /// </summary>
        /// <returns></returns>
        public HashSet<int> GetDistinctPart()
        {
            HashSet<int> result = new HashSet<int>();

            for (int i = 0; i < _items.Count; i++)
            {
                // Parts that repeat on the bar collapse to one identifier. An empty _items gives an
                // empty set.
                result.Add(_items[i].PartAuto.NestdetRow.PCE_ID.ToInt32());
            }

            return result;
        }
        /// <summary>
        /// Havepart the in bar or parent.
        /// </summary>
        /// <param name="nestdetRow">The nestdet row.</param>
        /// <returns></returns>
        public bool HavePartInBarOrParent(Nestdet_Row nestdetRow)
        {
            bool result = false;

            LinearNestingBarAuto oLinearNestingBarAuto = this;

            // Follows the Parent chain up to the root and stops at the first bar that holds the
            // row.
            while (oLinearNestingBarAuto != null && !result)
            {
                if (!oLinearNestingBarAuto.HavePartInBar(nestdetRow))
                {
                    oLinearNestingBarAuto = oLinearNestingBarAuto.Parent;
                }
                else
                {
                    result = true;
                }
            }

            return result;
        }
        /// <summary>
        /// Havepart the in bar.
        /// </summary>
        /// <param name="nestdetRow">The nestdet row.</param>
        /// <returns></returns>
        public bool HavePartInBar(Nestdet_Row nestdetRow)
        {
            bool result = false;

            for (int i = 0; i < this.Items.Count; i++)
            {
                // This compares row references, so a different row object with the same content
                // does not match.
                if (Items[i].PartAuto.NestdetRow == nestdetRow)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            #region NOT USE CUTTING PART
            string sLengthType = string.Empty;

            // _completed selects the unit label shown before the bar length.
            if (!_completed)
                sLengthType = " mm";
            else
                sLengthType = " wep";
            #endregion

            string ret = string.Concat(string.Concat(string.Concat(string.Concat(string.Concat(string.Concat("Lvl : ", Level), " - Lvl : ", LevelPartAuto, " - Bar "), sLengthType, BarLength), " - Qu :", BAR_QTY), "  - Scrap :", Scrap), " ");

            for (int i = 0; i < this._items.Count; i++)
            {
                ret = string.Concat(string.Concat(string.Concat(ret, " - ", _items[i].PartAuto.NestdetRow.PCE_NAM.ToString(), " : "), _items[i].Quantity)).ToString();
            }

            return ret;
        }

        public string GetKeyHash()
        {
            Key k = new Key();
            // Items are added in _items order, so the key depends on that order as well as on names
            // and quantities.
            for (int j = 0; j < _items.Count; j++)
            {
                keyItem item = new keyItem();
                item.PartName = _items[j].PartAuto.NestdetRow.PCE_NAM.ToString();
                item.Quantity = _items[j].Quantity;
                k.Items.Add(item);
            }

            k.LevelCollection = this.LevelCollection;
            k.LevelPartAuto = this.LevelPartAuto;
            k.Level = this.Level;
            k.BarLength = this.BarLength;
            k.BAR_QTY = this.BAR_QTY;

            // The parent's key is folded in only when CncPacket is set. This makes the call
            // recursive up the chain, and without a parent an empty string is used. Otherwise,
            // bars with equal content and levels hash the same whatever their parent.
            if (_wsAuto.CncPacket)
            {
                if (_parent != null)
                    k.Parent = _parent.GetKeyHash();
                else
                    k.Parent = string.Empty;
            }
            return Key.GenerateHashKey2(k);
        }
        /// <summary>
        /// Tests the scrap.
        /// </summary>
        /// <param name="percent">if set to <c>true</c> [percent].</param>
        /// <returns></returns>
        public double TestScrap(bool percent)
        {
            // With percent set, the result is a fraction, not a percentage. For example, Scrap 300
            // on a 6000 bar gives 0.05.
            if (percent)
                return Scrap / BarLength;
            else
                return Scrap;
        }
        /// <summary>
        /// Tests the riblon.
        /// </summary>
        /// <param name="percent">if set to <c>true</c> [percent].</param>
        /// <returns></returns>
        public double TestRiblon(bool percent)
        {
            if (percent)
                return Riblon / BarLength;
            else
                return Riblon;
        }

        public double TestTotalScrap(bool percent)
        {
            // The total ratio divides by _totalBarLength, not by BarLength.
            if (percent)
                return _totalScrap / _totalBarLength;
            else
                return _totalScrap;
        }

        public double TestTotalRiblon(bool percent)
        {
            if (percent)
                return _totalRiblon / _totalBarLength;
            else
                return _totalRiblon;
        }
    }
}
