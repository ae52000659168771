/*
 * Duplicates a nested bar, renumbers and sorts its child items, clears child quantities on
 * multi-quantity bars, adds parts and reports whether the bar carries notches or EstX155 macros.
 * Copy builds a new row through the owning view table, copies the bar fields, re-adds every child
 * through AddPart and only then re-enables computing and recomputes. AddPart is a single-row
 * wrapper over AddRangePart. UpdateChildRowOrder rewrites ITM_ORD with the item table's primary
 * key removed and restores the key in a finally block.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestBar;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using NormeLin.Plm.LinearNesting;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using System.Windows.Forms;
using ValvoNia.Services.Cad;
using ValvoNia.Cad;
using ValvoNia.Base.Collections;
using NormeLin.Plm.Production;
using PartBreakType = NormeLin.Plm.LinearNesting.PartBreakType;

namespace NormeLin.Plm.OptimizeCuttingView {
    public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, IExpandParentObject, IExpandObject, ILinearNestingBar, ILinearNestingProfile, INotifyPropertyChanged, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
    {
        #region LinearNestingList3 implemenation
        #region Copy
        /// <summary>
        /// Method used for duplicate OptimizeCutting.
        /// Is necessary clone all items (Linears.Nestdet_Row) for prevent the ComputeLength problem
        /// because, Linears.Nestdet_Row has a LinearNestingParameters when call ComputeLength() it overwrite this parameters.
        /// This method use the AddPart array method, so, the LinearNestingParameters are copied by this method
        /// </summary>
        /// <returns></returns>
        public OptimizeCutting Copy(Neststk_Row nestDorrevikRow, bool virtualRow = false, bool computeLength = true) {
            // The new nesting is created by the shared view table for the given stock row, so it
            // lives in the same table as the source.
            OptimizeCutting duplicateNesting = this.OptimizeCuttingViewTable.AddNewOptimizeCutting(nestDorrevikRow, virtualRow, true, false);
            duplicateNesting.NestBarRow.BDL_ID = this.NestBarRow.BDL_ID;
            duplicateNesting.NestBarRow.LOT_ORD = this.NestBarRow.LOT_ORD;
            duplicateNesting.NestBarRow.BAR_NO_VALID = this.NestBarRow.BAR_NO_VALID;
            duplicateNesting.BAR_R90 = this.BAR_R90;
            duplicateNesting.BAR_RMQ = this.BAR_RMQ;
            // Each child is re-added with AddPart's defaults (flange DX, quantity -1), and its
            // flange, return state and quantity are then overwritten from the source item, so the
            // call order here matters.
            foreach (OptimizeCuttingItem item in this.childRows) {
                OptimizeCuttingItem optimizeCuttingItem = duplicateNesting.AddPart(item.NestDetRow, -1, Flange.DX, -1, false);
                optimizeCuttingItem.Flange = item.Flange;
                optimizeCuttingItem.ITM_RET = (int)item.RetState;
                optimizeCuttingItem.BAR_QTY = item.Quantity;
            }
            duplicateNesting.WS_ID = this.WS_ID;
            duplicateNesting.BAR_FORC_PRM = this.BAR_FORC_PRM;
            duplicateNesting.BAR_SC = this.BAR_SC;
            duplicateNesting.BAR_ASL = this.BAR_ASL;
            duplicateNesting.BAR_AMP = this.BAR_AMP;
            duplicateNesting.BAR_PRC = this.BAR_PRC;
            duplicateNesting.BAR_SL = this.BAR_SL;
            duplicateNesting.BAR_SP = this.BAR_SP;
            duplicateNesting.BAR_SRS = this.BAR_SRS;
            duplicateNesting.BAR_TEC = this.BAR_TEC;
            duplicateNesting.NestBarRow.BAR_TRIMCUT_MODE = this.NestBarRow.BAR_TRIMCUT_MODE;
            duplicateNesting.NestBarRow.WS_ID_MAIN = this.NestBarRow.WS_ID_MAIN;
            duplicateNesting.NestBarRow.WS_ID_SEC = this.NestBarRow.WS_ID_SEC;
            // Computing is turned back on only after all bar fields and parts have been copied,
            // and the manager compute handler is attached right after.
            duplicateNesting.SuspendComputing = false;
            duplicateNesting.SetManagerComputeHandler();
            // The macro step applies only to nested bars, and its condition reads the source bar's
            // row and parameters, not the duplicate's.
            if(IsCutToLength == false) {
                //Nested bar
                duplicateNesting.UpdateMacroSettings();
                // The macro field and notch are read with ToInt32(0), so a sawing macro of 3 with
                // CanUseSawingMacro true takes this branch, while a macro of 0 takes it only when
                // the source parameters request a common cut.
                if ((this.nestBarRow.BAR_SAWING_MACRO.ToInt32(0) > 0 && this.CanUseSawingMacro() == true) || (this.linearNestingParameters != null && this.linearNestingParameters.CommonCut == true)) {
                    duplicateNesting.ComputeAndSetMacroLength(this.nestBarRow.BAR_NOTCH.ToInt32(0), this.nestBarRow.BAR_SAWING_MACRO.ToInt32(0));
                }
            }
            // With computeLength false the duplicate's length and drill data are left for the
            // caller to compute.
            if (computeLength == true) {
                duplicateNesting.ComputeLength(false, false);
                duplicateNesting.UpdateNestBarDrill();
            }
            return duplicateNesting;
        }
        #endregion
        #region UpdateChildRowOrder
        /// <summary>
        /// <para>Verifica l'ordine di presentazione degli item in noCutList e aggiorna il campo ITM_ORD.</para>
        /// </summary>
        public void UpdateChildRowOrder(bool suspendPrimaryKey = true) {
            // Renumbering does nothing while the manager is suspended, while the row is disposing
            // or disposed, or when DeleteBaseRowOnDispose is false.
            if (this.suspendManager == false) { // IsLoading
                if (isDisposing == false) {
                    if (isDisposed == false) {
                        if (DeleteBaseRowOnDispose == true) {
                            DataColumn[] keyColumns = null;
                            // The primary key columns are saved and removed from the item table
                            // while ITM_ORD is rewritten, and the finally block puts them back
                            // even if renumbering throws.
                            if (suspendPrimaryKey == true) {
                                keyColumns = this.OptimizeCuttingViewTable.NestItemTable.GetTable().PrimaryKey;
                                this.OptimizeCuttingViewTable.NestItemTable.GetTable().PrimaryKey = null;
                            }
                            try {
                                if (this.childRows != null && this.childRows.Count > 0) {
                                    int labelIndex = 0;

                                    bool computeLabel = true;
                                    int index = 0;
                                    // Numbering restarts at the first item whose flange is None,
                                    // and later None items do not restart it again. For example,
                                    // flanges DX, DX, None, None, DX give ITM_ORD values 1, 2, 1,
                                    // 2, 3.
                                    while (index < this.childRows.Count) {
                                        if (computeLabel == true) {
                                            if (this.childRows[index].Flange == Flange.None) {
                                                computeLabel = false;
                                                labelIndex = 0;
                                            }
                                        }

                                        labelIndex++;
                                        this.childRows[index].ITM_ORD = labelIndex;
                                        index++;
                                    }
                                    //Require for sort and ordering rows to grid 
                                    this.SortSubItem();
                                }
                            } catch {
                                // The exception is rethrown unchanged. Its only effect is to let
                                // the finally block restore the key first.
                                throw;
                            } finally {
                                if (suspendPrimaryKey == true) {
                                    this.OptimizeCuttingViewTable.NestItemTable.GetTable().PrimaryKey = keyColumns;
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region CheckQuantityBar
        /// <summary>
        /// Children are zeroed only when flag21 is false, barUnit is true and BAR_QTY exceeds 1. A
        /// quantity of 2 clears them, and a quantity of 1 or an empty value leaves them as they
        /// are.
        /// </summary>
        public void CheckQuantityBar() {
            //Workaround all barre con quantità piu di uno sono taglio a filo
            if (this.flag21 == false) {
                if (this.barUnit == true) {
                    if (BAR_QTY.ToInt32(0) > 1) {
                        this.SetAllChildrenQuantityToZero();
                    }
                }
            }
        }
        #endregion

        #region AddPart
        /// <summary>
        /// Aggiunta di un pezzo alla nesting
        /// </summary>
        /// <param name="nestDetRow">piece to add</param>
        /// <param name="index"> position where insert the piece in noCutList, -1 to add at the end of the collection</param>
        /// <param name="flange">detarmines the flange of the piece to be inserted</param>
        /// <param name="qty">quantity </param>
        /// <param name="isPartSet"></param>
        /// <returns></returns>
        public OptimizeCuttingItem AddPart(Nestdet_Row nestDetRow, int index = -1, Flange flange = Flange.DX, int qty = -1, bool isPartSet = false) {
            // The log line records the part name, the requested quantity and the part-set flag
            // before insertion.
            Log.WriteLog(LogEventType.VERBOSE, $"Add nested detail  '{nestDetRow.PCE_NAM.ToStringValue()}', qty: '{qty}' isPartSett: {isPartSet}");
            // The row is wrapped in a one-element array so the range method handles insertion.
            // Index, flange, quantity and part-set flag pass through unchanged, and the first
            // returned item is the new one.
            Nestdet_Row[] nestDetRows = new Nestdet_Row[1];
            nestDetRows[0] = nestDetRow;
            return this.AddRangePart(nestDetRows, index, flange, qty, isPartSet)[0];
        }
        #endregion

        #region Nesting option method
        /// <summary>
        /// Returns true if the nesting have global notch (like taper)
        /// </summary>
        /// <returns></returns>
        public bool HaveNotch() {
            // Stays false when childRows is null or empty.
            bool result = false;
            if (this.childRows != null) {
                foreach (OptimizeCuttingItem item in this.childRows) {
                    // Notch values under 0.001 count as no notch. When both the item and auto
                    // notch are that small, a front or back break of type Description or
                    // MacroMilling still counts as a global notch.
                    if (item.ItemNotch < 0.001 && item.ItemNotchAuto < 0.001) {
                        if (item.NestDetRow.FrontBreak.Type == PartBreakType.Description || item.NestDetRow.FrontBreak.Type == PartBreakType.MacroMilling || item.NestDetRow.BackBreak.Type == PartBreakType.Description || item.NestDetRow.BackBreak.Type == PartBreakType.MacroMilling) {
                            result = true;
                            break;
                        }
                    } else {
                        // Any item notch or auto notch of 0.001 or more makes the whole bar report
                        // a notch, and the scan stops at that first item.
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true if the nesting have item notch estx155
        /// </summary>
        /// <returns></returns>
        public bool HaveEstx155() {
            // Checks the item's own front and back breaks rather than the detail row's breaks, and
            // returns true at the first match. An empty list gives false.
            foreach (OptimizeCuttingItem item in this.childRows) {
                if (Estx155Manager.IsMacroEstX155(item.FrontBreak) || Estx155Manager.IsMacroEstX155(item.BackBreak)) {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #endregion
    }
}
