/*
 * Presents one bar of the cutting optimization grid by reading and writing through its nest bar
 * row, its stock row (NestDorrevikRow) and an optional bundle row, and adds values computed on the
 * object itself. Validation is reported in two ways: Error gives a row-level message and the
 * string indexer gives per-cell messages. Both rely on GetActiveRemain and the linear nesting
 * parameters. Several getters cache lookups in fields, such as Is3DCutting in nullableFlag and
 * PRF_ID_DISPLAY in secondProfileRow. Setters for workstation and quantity forward to
 * ApplyWorkstation and SetQuantity only when the value really changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.StockView;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using static ValvoNia.Base.Traduction;

namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// Standard Barre <see cref="OptimizeCuttingViewRow"/>
    /// </summary>
    public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, ILinearNestingBar,SOLVEVAN_Cam3DRowItem   , SOLVEVAN_Cam3DManagerItem
    {
        /// <summary>
        /// Longueur au format double (sinon à formatter)
        /// </summary>
        public object BDL_WDT
        {
            // Returns null when the bar has no bundle row, through the null-conditional access.
            get => bundleRow?.BDL_WDT;
            set
            {
                // Without a bundle row the write is dropped silently and no change notification is
                // raised; the three bundle properties below use the same guard.
                if (bundleRow == null) return;
                bundleRow.BDL_WDT = value;
                // The notification is raised after every accepted assignment, even when the new
                // value equals the old one.
                OnPropertyChanged(nameof(BDL_WDT));
            }
        }

        /// <summary>
        /// Hauteur au format double (sinon à formatter)
        /// </summary>
        public object BDL_HEI
        {
            get => bundleRow?.BDL_HEI;
            set
            {
                if (bundleRow == null) return;
                bundleRow.BDL_HEI = value;
                OnPropertyChanged(nameof(BDL_HEI));
            }
        }

        /// <summary>
        /// Quantité de Longueur au format double (sinon à formatter)
        /// </summary>
        public object BDL_QTY_WDT
        {
            get => bundleRow?.BDL_QTY_WDT;
            set
            {
                if (bundleRow == null) return;
                bundleRow.BDL_QTY_WDT = value;
                OnPropertyChanged(nameof(BDL_QTY_WDT));
            }
        }

        /// <summary>
        /// Quantité de Hauteur au format double (sinon à formatter)
        /// </summary>
        public object BDL_QTY_HEI
        {
            get => bundleRow?.BDL_QTY_HEI;
            set
            {
                if (bundleRow == null) return;
                bundleRow.BDL_QTY_HEI = value;
                OnPropertyChanged(nameof(BDL_QTY_HEI));
            }
        }

        /// <summary>
        /// Retourne la liste de Processing_Monitor
        /// </summary>
        public View<Processing_Monitor_Row> NestBarMonitorRows
        {
            get
            {
                // A child row has no monitor list of its own and returns its parent's
                // processingMonitorView, so all rows of one bar family show the same feedback
                // rows.
                if (ParentOptimizeCutting != null)
                    return parentOptimizeCutting.processingMonitorView;
                return processingMonitorView;
            }
        }

        /// <summary>
        /// Indique si je peux effectuer le test d'usinage
        /// </summary>
        public bool TestWs
        {
            // Plain storage in flag21 with no change notification, so bound views do not refresh
            // on their own when it is set.
            get => flag21;
            set => flag21 = value;
        }

        /// <summary>
        /// Indique si l'on coupe en longueur
        /// </summary>
        public bool IsCutToLength
        {
            get
            {
                // True only for a top-level row whose BAR_CTL, read as an int with 0 as fallback,
                // is 1 or 3; a child row with BAR_CTL 3 still gives false.
                if (nestBarRow != null)
                    return (ParentOptimizeCutting == null) && (nestBarRow.BAR_CTL.ToInt32(0) == 1 || nestBarRow.BAR_CTL.ToInt32(0) == 3);
                return false;
            }
        }

        /// <summary>
        /// Indique si il y a des traitement en cours sur les poutres
        /// </summary>
        public bool IsInHandling => flag31;

        /// <summary>
        /// Message d'erreurs
        /// </summary>
        public override string Error
        {
            get
            {
                // Checks run in a fixed order and the first match wins, so any processing monitor
                // row hides every error below, including a negative remnant.
                if (processingMonitorView != null && processingMonitorView.Count > 0)
                    return null;

                // The remnant error needs four things: nesting parameters exist, the bar belongs
                // to a nesting (NST_ID is set), the active remain is below zero, and the negative
                // remnant is not within tolerance.
                if (linearNestingParameters != null
  && ((NestBarRow.NST_ID.IsNullOrDbNull() == false)                      /* If remain is negative, return error */
    && (GetActiveRemain() < 0)
    && (NegativeBarRemnantInTolerance() == false)))
                {
                    // The message depends on the sign of the raw BAR_CHU: a negative value gives
                    // ERR_PERTE_NEG, and zero or positive gives ERR_PERTE_POS.
                    if (nestBarRow.BAR_CHU.ToDouble(0) < 0)
                        return TradWord("ERR_PERTE_NEG");
                    return TradWord("ERR_PERTE_POS");
                }

                if (flag29)
                    return TradWord("TOC_SYNC_ER");

                // When BAR_NO_VALID is 1 but objectValue01 is null, no message comes from here and
                // evaluation continues to the manager errors.
                if (nestBarRow.BAR_NO_VALID.ToInt32(0) == 1)
                {
                    if (objectValue01 != null)
                        return objectValue01.ToString();
                }

                if (LinearNestingManager != null)
                {
                    if (LinearNestingManager.Errors != null)
                    {
                        // Only the first manager error is translated and returned; any later ones
                        // are not reported through this property.
                        if (LinearNestingManager.Errors.Length > 0)
                            return TradWord(LinearNestingManager.Errors[0]);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Retourne le résiduel de recoupe
        /// </summary>
        /// <returns></returns>
        public double GetActiveRemain()
        {
            // Active remain is the remain the parameters derive from BAR_CHU, minus the total
            // waste. For example, a derived remain of 50 with BAR_TOTAL_WASTE 60 gives -10, which
            // raises errors in both Error and the indexer. The method does not check
            // linearNestingParameters itself; both callers here test it first.
            return linearNestingParameters.GetActiveRemain(nestBarRow.BAR_CHU.ToDouble(0)) - BAR_TOTAL_WASTE.ToDouble(0); 
        }

        /// <summary>
        /// Retourne le message d'erreur type IDataError.
        /// 
        /// indexeur [columnName]
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public override string this[string columnName]
        {
            get
            {
                if (linearNestingParameters != null)
                {
                    // Only the three waste and used-length columns get cell errors, so an edited
                    // waste value flags exactly the cells that feed the remain.
                    if (columnName == "BAR_FRONT_WASTE" || columnName == "BAR_TOTAL_WASTE" || columnName == "BAR_LENGTH_USED")
                    {
                        if (GetActiveRemain() < 0)
                        {
                            // If the remain is negative, the message is ERR_RES_NEG when raw
                            // BAR_CHU is negative and ERR_PERTE_OPT otherwise. A non-negative
                            // remain with oversized scrap gives RESIDUEL_POSITIF instead.
                            if (nestBarRow.BAR_CHU.ToDouble(0) < 0)
                                return TradWord("ERR_RES_NEG");

                            return TradWord("ERR_PERTE_OPT");
                        }

                        if (BarScrapOversize())
                            return TradWord("RESIDUEL_POSITIF");
                        else
                            return null;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Propriété cache, indique si la saisie utilise l'option
        /// de coupe 3D sur le poste de travail
        /// </summary>
        public bool Is3DCutting
        {
            get
            {
                // Resolved lazily: the lookup runs only while nullableFlag is still null and a
                // workstation is set. With WS_ID DBNull the cache stays null, the property reads
                // false, and the lookup is tried again on the next read.
                if (nullableFlag == null && nestBarRow.WS_ID != DBNull.Value)
                {
                    object obj = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "TYPE_COUPE_INDEXE", WsParamType.Numeric);
                    // A double from "TYPE_COUPE_INDEXE" settles the answer alone: 1 gives true and
                    // any other number gives false. "TYPE_COUPE_INDEXE_2" is read only when the
                    // first parameter gives no double, and only its value 1 gives true.
                    if (obj != null && obj is double)
                    {
                        nullableFlag = (double)obj == 1;
                    }
                    else
                    {
                        obj = optimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "TYPE_COUPE_INDEXE_2", WsParamType.Numeric);
                        if (obj != null && obj is double && (double)obj == 1)
                        {
                            nullableFlag = new bool?(true);
                        }
                        else
                        {
                            nullableFlag = new bool?(false);
                        }
                    }
                }
                // GetValueOrDefault yields false while the cache is still unresolved.
                return nullableFlag.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Propriété cache. indique si la coupe 3D utilise le code iso
        /// </summary>
        public bool Is3DCuttingIso
        {
            get
            {
                // Iso 3D cutting needs both the 3D cutting option on the workstation and a BAR_ISO
                // value on the bar.
                return Is3DCutting == true && nestBarRow.BAR_ISO != DBNull.Value;
            }
        }

        /// <summary>
        /// Exposes BAR_CTL as an int, with 0 when it cannot be converted.
        /// </summary>
        public override object NST_CTL => nestBarRow.BAR_CTL.ToInt32(0);

        /// <summary>
        /// Propriété expand pour la nomenclature arborescente
        /// </summary>
        public override object Expand
        {
            get
            {
                // A row with children shows "expander" while flag01 is set and "expander-down"
                // otherwise. A row without children returns DBNull, so no expander glyph appears.
                if (childRows != null && childRows.Count > 0)
                {
                    if (flag01)
                        return "expander";
                    return "expander-down";
                }
                return DBNull.Value;
            }
            set
            {
                if (childRows != null
                && value != null
                && this.childRows.Count > 0
                && value != DBNull.Value)
                {
                    // The requested glyph is compared with the current one, and only a real
                    // transition acts. Going from "expander" to "expander-down" collapses the row
                    // through ExpandRow(false); the reverse expands it. Repeated or unknown values
                    // are ignored, so the same click state never expands twice.
                    string str1 = "";
                    if (this.Expand != DBNull.Value)
                        str1 = this.Expand.ToString();
                    string str2 = value.ToString().Trim();
                    if (str2 == "expander-down" && str1 == "expander")
                    {
                        this.optimizeCuttingViewTable.ExpandRow(this, false);
                        flag01 = false;
                    }
                    else if (str2 == "expander" && str1 == "expander-down")
                    {
                        this.optimizeCuttingViewTable.ExpandRow(this, true);
                        flag01 = true;
                    }
                }
            }
        }

        /// <summary>
        /// Id de la poutre
        /// </summary>
        public override object BAR_IDT
        {
            get
            {
                // Returns an int when the id is set and an empty string otherwise, so callers
                // receive mixed types.
                if (CompareFunctions.NullOrDbNull(nestBarRow.BAR_IDT) == false)
                    return nestBarRow.BAR_IDT.ToInt32(0);
                return "";
            }
        }

        public override object BAR_IDT_DISPLAY
        {
            get
            {
                if (!CompareFunctions.NullOrDbNull(nestBarRow.BAR_IDT))
                {
                    // The id and order are combined only for ORDER bundles with an order value;
                    // for example, BAR_IDT 12 and BDL_ORD "A7" display as "12-A7".
                    if (bundleRow != null)
                        if (!bundleRow.BDL_ORD.IsNullOrDbNull() && bundleRow.BDL_TYP.ToEnumType<BundleType>() == BundleType.ORDER)
                            return string.Format("{0}-{1}", nestBarRow.BAR_IDT.ToInt32(0), bundleRow.BDL_ORD);
                    return nestBarRow.BAR_IDT.ToInt32(0);
                }
                return "";
            }
        }

        /// <summary>
        /// Id du profil
        /// </summary>
        public override object PRF_ID
        {
            get
            {
                // When BAR_CTL is 4 and children exist, the profile is taken from the first
                // child's detail row; every other case uses the stock row's profile.
                if (nestBarRow != null && nestBarRow.BAR_CTL.ToInt32(0) == 4 )
                {
                    if (childRows != null && childRows.Count > 0)
                    {
                        return childRows.ElementAt(0).NestDetRow.PRF_ID;
                    }
                }
                return NestDorrevikRow.PRF_ID;
            }
        }

        public override object PRF_ID_DISPLAY
        {
            get
            {
                // The equivalent-profile search runs only while no equivalent is cached and a
                // display unit is defined; a found row is kept in secondProfileRow for later
                // reads.
                if (secondProfileRow == null && optimizeCuttingViewTable.NestDorrevikTable.DisplayUnit != Unite.UNDEFINED)
                {
                    ProfileEquality_Table profileEqualityTable = optimizeCuttingViewTable.ProfileEqualityTable;
                    if (profileEqualityTable != null && ((System.Collections.ObjectModel.Collection<ProfileEquality_Row>)profileEqualityTable).Count > 0)
                    {
                        int? profilEqualityByNum = optimizeCuttingViewTable.ProfileEqualityTable.FindEquality(NestDorrevikRow.PRF_ID.ToInt32(0));

                        // An equivalent is used only when the display unit differs from the base
                        // profile's unit and the equality table maps the profile id to another
                        // one.
                        if (!optimizeCuttingViewTable.NestDorrevikTable.DisplayUnit.Equals(profileRow.PRF_UNI.ToEnumType<Unite>()) && profilEqualityByNum.HasValue)
                        {
                            secondProfileRow = optimizeCuttingViewTable.ProfileTable.FindPrimaryKey(profilEqualityByNum.Value);
                        }
                    }
                }

                // If the display unit has changed since the equivalent was cached, the cache is
                // dropped so a later read searches again.
                if (secondProfileRow != null && optimizeCuttingViewTable.NestDorrevikTable.DisplayUnit != secondProfileRow.PRF_UNI.ToEnumType<Unite>())
                    secondProfileRow = null;

                // Falls back to PRF_ID, which also covers the BAR_CTL 4 child-profile case, when
                // no equivalent applies.
                return secondProfileRow?.PRF_ID ?? PRF_ID;
            }
        }

        /// <summary>
        /// Id du matériau
        /// </summary>
        public override object MAT_ID
        {
            get
            {
                return NestDorrevikRow.MAT_ID;
            }
        }

        /// <summary>
        /// Id du traitement
        /// </summary>
        public override object TRT_ID
        {
            get { return NestDorrevikRow.TRT_ID; }
        }

        /// <summary>
        /// Id du poste de travail
        /// </summary>
        public override object WS_ID
        {
            get { return nestBarRow.WS_ID; }
            set
            {
                // ApplyWorkstation runs only when the nullness differs or the int values differ.
                // For example, 5 to 5 does nothing, while DBNull to 5 applies the workstation.
                if (CompareFunctions.NullOrDbNull(nestBarRow.WS_ID) != CompareFunctions.NullOrDbNull(value)
                || nestBarRow.WS_ID.ToInt32(0) != value.ToInt32(0))
                {
                    ApplyWorkstation(value);
                }
            }
        }

        /// <summary>
        /// Id du poste de travail
        /// </summary>
        public override object WS_ID_SEC
        {
            get
            {
                // Gives the second workstation id as an int, or DBNull when none is held in
                // nullableIntValue.
                if (nullableIntValue != null)
                    return nullableIntValue.Value;
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Présence d'un second poste
        /// </summary>
        public bool HaveWsIdSec
        {
            get { return nullableIntValue.HasValue; }
        }

        /// <summary>
        /// Libellé poste de travail
        /// </summary>
        public object WS_NAM
        {
            get
            {
                return wsRow?.WS_NAM;
            }
        }

        /// <summary>
        /// Nomenclature
        /// </summary>
        public override object COM_STD
        {
            // Always 0 for this row kind, whatever the underlying rows hold.
            get { return 0; }
        }

        /// <summary>
        /// Quantité de barres
        /// </summary>
        public override object BAR_QTY
        {
            get { return nestBarRow.BAR_QTY; }
            set
            {
                // Values are compared as ints, so a string "3" over a stored 3 does not trigger
                // SetQuantity.
                if (nestBarRow.BAR_QTY.ToInt32(0) != value.ToInt32(0))
                {
                    SetQuantity(value.ToInt32(0));
                }
            }
        }

        /// <summary>
        /// Longueur
        /// </summary>
        public override object NST_LEN
        {
            get { return NestDorrevikRow.NST_LEN; }
        }

        /// <summary>
        /// Cost
        /// </summary>
        public override object NST_CST
        {
            get { return NestDorrevikRow.NST_CST; }
        }

        /// <summary>
        /// Largeur
        /// </summary>
        public override object NST_WDT
        {
            get { return NestDorrevikRow.NST_WDT; }
        }

        /// <summary>
        /// Chute
        /// </summary>
        public override object BAR_CHU
        {
            get
            {
                // In RECUT nesting, or in INCREMENTAL nesting where this bar's own type is RECUT,
                // the waste shown is doubleValue01 instead of the stored BAR_CHU.
                if (optimizeCuttingViewTable.NestingType == NestingType.RECUT
                || (optimizeCuttingViewTable.NestingType == NestingType.INCREMENTAL && GetNestingType(nestBarRow) == NestingType.RECUT))
                    return doubleValue01;
                return nestBarRow.BAR_CHU;
            }
        }

        /// <summary>
        /// Rib
        /// </summary>
        public override object BAR_RIB
        {
            get
            {
                return doubleValue02;
            }
        }

        /// <summary>
        /// Chute en pourcentage
        /// </summary>
        public override object BAR_CHU_PERCENT
        {
            get
            {
                // Percent is waste divided by stock length times 100; for example, 300 on a 6000
                // bar gives 5. Both values are doubles, so a zero length gives infinity or NaN
                // instead of throwing.
                double chutes = BAR_CHU.ToDouble(0);
                double barLength = NestDorrevikRow.NST_LEN.ToDouble(0);
                return (chutes / barLength) * 100;
            }
        }

        /// <summary>
        /// Rib en pourcentage
        /// </summary>
        public override object BAR_RIB_PERCENT
        {
            get
            {
                // Same formula as BAR_CHU_PERCENT, using the rib value held in doubleValue02.
                double rib = BAR_RIB.ToDouble(0);
                double barLength = NestDorrevikRow.NST_LEN.ToDouble(0);
                return (rib / barLength) * 100;
            }
        }

        /// <summary>
        /// Poste en cours
        /// </summary>
        public override object BAR_RMQ
        {
            get { return nestBarRow.BAR_RMQ; }
            set
            {
                nestBarRow.BAR_RMQ = value;
            }
        }

        /// <summary>
        /// Id du type de poutre
        /// </summary>
        public override object BAR_TYP_ID
        {
            get { return this.NestBarRow.BAR_TYP_ID; }
            set { NestBarRow.BAR_TYP_ID = value; }
        }

        public override object NST_TYP_ICON
        {
            get
            {
                var nstTypIcon = NestDorrevikRow.GetNstTypIconStringNumber(StockViewRowType.Standard);
                // An empty icon string is turned into DBNull so the grid shows no icon.
                if (nstTypIcon == string.Empty)
                    return DBNull.Value;

                return nstTypIcon;
            }
        }

        /// <summary>
        /// Verouillage de la barre de stock
        /// </summary>
        public override object NST_LCK
        {
            get { return NestDorrevikRow.NST_LCK; }
        }

        /// <summary>
        /// Id de l'unité
        /// </summary>
        public override object BAR_UNI
        {
            get { return NestDorrevikRow.NST_UNI; }
        }

        /// <summary>
        /// Unité a désplayé
        /// </summary>
        public override object BAR_UNI_DISPLAY
        {
            get { return NestDorrevikRow.NST_UNI_DISPLAY; }
        }

        /// <summary>
        /// Id de l'icone du message feedback (Processing_monitor)
        /// </summary>
        public override object NBM_FIN_ICON
        {
            get
            {
                // Icon priority: 1 when monitor rows exist (taken from the parent for a child
                // row), 2 while flag31 marks handling in progress, and 0 otherwise.
                if (NestBarMonitorRows.Count > 0)
                    return 1;

                if (flag31)
                    return 2;

                return 0;
            }
        }

        /// <summary>
        /// DataColumn GUID
        /// </summary>
        public override object BAR_GUID
        {
            get { return nestBarRow.BAR_GUID; }
            set { nestBarRow.BAR_GUID = value; }
        }

        /// <summary>
        /// Stage de la barre
        /// </summary>
        public override object BAR_STAGE
        {
            get { return nestBarRow.BAR_STAGE; }
            set { nestBarRow.BAR_STAGE = value; }
        }

        /// <summary>
        /// Perte matière (avant le nesting et pas valeur de optistock.front_waste)
        /// </summary>
        public override object BAR_FRONT_WASTE
        {
            get { return nestBarRow.BAR_FRONT_WASTE; }
            set { nestBarRow.BAR_FRONT_WASTE = value; }
        }

        /// <summary>
        /// Perte matière totale
        /// </summary>
        public override object BAR_TOTAL_WASTE
        {
            get { return nestBarRow.BAR_TOTAL_WASTE; }
            set { nestBarRow.BAR_TOTAL_WASTE = value; }
        }

        /// <summary>
        /// Longueur utilisée
        /// </summary>
        public override object BAR_LENGTH_USED
        {
            get { return nestBarRow.BAR_LENGTH_USED; }
            set { nestBarRow.BAR_LENGTH_USED = value; }
        }

        /// <summary>
        /// Besoin de recalcul
        /// </summary>
        public override object BAR_NEED_RECALC
        {
            // The setter writes only the local objectValue02, never the row. The getter prefers
            // that value and falls back to the stored column, so setting null brings back the
            // row's value.
            get { return objectValue02 ?? nestBarRow.BAR_NEED_RECALC; }
            set { objectValue02 = value; }
        }

        /// <summary>
        /// Priorité de calcul
        /// </summary>
        public override object BAR_FORC_PRM
        {
            get
            {
                // Reads are normalized so any positive priority becomes 1, but the setter stores
                // the raw value; writing 5 reads back as 1.
                if (nestBarRow.BAR_FORC_PRM.ToInt32(0) > 0)
                    return 1;
                return 0;
            }
            set
            {
                nestBarRow.BAR_FORC_PRM = value;
            }
        }

        /// <summary>
        /// Index from Manager where rows are inserted.
        /// </summary>
        public override object BAR_IDX
        {
            get { return intValue13; }
            // Kept on this object as an int through ToInt32(0), not in the nest bar row, so a
            // value that cannot be converted is stored as 0.
            set { intValue13 = value.ToInt32(0); }
        }
    }
}
