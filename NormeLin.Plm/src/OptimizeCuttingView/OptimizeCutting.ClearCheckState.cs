/*
 * Records, clears and validates the check state of a nesting bar, keeps a summary of its tooling
 * codes, and prepares its sub-bars. Checked first calls ClearCheckState if the bar is already
 * checked. It then adds one follow-up (suivi) row per distinct error type and one grugeage row per
 * PIECE error to the view table, and sets BAR_CHK to CheckedAndError or CheckedAndValid. The
 * Validate overloads act only while CheckStateEnabled is set and BAR_CHK is CheckedAndError, and
 * the row overload returns the bar to CheckedAndValid once no suivi rows remain. Every change of
 * check state resets superTooltipInfo to null.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Controls;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad.Cam3D;
using NormeLin.Base.Tooling;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestBar_Pb_Grugeage;
using NormeLin.Plm.NestBar_Pb_Suivi;
using NormeLin.Plm.Production;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, ILinearNestingBar, SOLVEVAN_Cam3DRowItem
    {
        #region Members
        /// <summary>
        /// Removes every suivi and grugeage row of this bar and returns BAR_CHK to UnChecked. It
        /// throws when the bar is already UnChecked, so callers such as Checked test the state
        /// before calling.
        /// </summary>
        public void ClearCheckState()
        {
            if (NestBarRow.BAR_CHK.ToEnumType<NestBarCheckState>() != NestBarCheckState.UnChecked)
            {

                // The filter text is built from BAR_ID, so it matches only this bar's rows in the
                // shared view table.
                var rows = optimizeCuttingViewTable.NestBarPbSuiviTable.Select($"BAR_ID = {this.NestBarRow.BAR_ID}");
                NormeLin.Plm.NestBar_Pb_Suivi.NestBar_Pb_Suivi_Row row;

                for (int i = 0; i < rows.Length; i++)
                {
                    row = rows[i];
                    optimizeCuttingViewTable.NestBarPbSuiviTable.Remove(row);
                   
                }

                var grug = optimizeCuttingViewTable.NestBarPbGrugeageTable.Select($"BAR_ID = {this.NestBarRow.BAR_ID}");
                NormeLin.Plm.NestBar_Pb_Grugeage.NestBar_Pb_Grugeage_Row grugRow;

                for (int i = 0; i < grug.Length; i++)
                {
                    grugRow = grug[i];
                    optimizeCuttingViewTable.NestBarPbGrugeageTable.Remove(grugRow);

                }


                // The cached tooltip and row lists described the rows just removed, so they are
                // set to null.
                this.superTooltipInfo = null;
                this.nestBarPbSuiviRows = null;
                this.nestBarPbGrugeageRows = null;
                this.NestBarRow.BAR_CHK = (int)NestBarCheckState.UnChecked; 
            }
            else throw new InvalidOperationException("Aucun message a effacé");
        }
        /// <summary>
        /// Builds tolCodList from the codes the child profiles use, in TOL_COD order and joined
        /// with " - ". For example, children "B, A" and "A" give the list {B, A}, and with the
        /// table sorted A, B the result is "A - B". If the tooling table is null or empty,
        /// tolCodList is left unchanged.
        /// </summary>
        public void UpdateTolCodList()
        {
            if (optimizeCuttingViewTable.ToolingCodTable != null && optimizeCuttingViewTable.ToolingCodTable.Count > 0)
            {
                // Starts from DBNull, so the value stays DBNull when no tooling code matches.
                tolCodList = DBNull.Value;

                List<string> list = new List<string>();

                foreach (OptimizeCuttingItem profile in childRows)
                {
                    if (profile.TOL_COD_LIST == DBNull.Value) continue;

                    string[] codes = profile.TOL_COD_LIST.ToString().Split(',');

                    string code;

                    for (int i = 0; i < codes.Length; i++)
                    {
                        code = codes[i];
                        // Codes are trimmed before the duplicate check, so " A" and "A" count
                        // once; IndexOf keeps the first-seen order.
                        if (list.IndexOf(code.Trim()) < 0) list.Add(code.Trim());
                    }
                }
                // The empty filter selects every tooling row, sorted by TOL_COD, and that sort
                // sets the order of the output.
                NormeLin.Base.Tooling.Tooling_Row[] rows = optimizeCuttingViewTable.ToolingCodTable.Select("", "TOL_COD");
                NormeLin.Base.Tooling.Tooling_Row row;

                for (int i = 0; i < rows.Length; i++)
                {
                    row = rows[i];
                    if (list.IndexOf(row.TOL_COD.ToString().Trim()) >= 0)
                    {
                        // The first match replaces DBNull with an empty string, and later matches
                        // get the " - " separator in front.
                        if (tolCodList != DBNull.Value) tolCodList = tolCodList + " - ";
                        else tolCodList = string.Empty;
                        tolCodList = tolCodList + row.TOL_COD.ToString().Trim();
                    }
                }
            }
        }
        /// <summary>
        /// Stores the result of a check: any errors mark the bar CheckedAndError, and null or empty
        /// input marks it CheckedAndValid. Throws when check state is disabled.
        /// </summary>
        public void Checked(params CheckError[] errors )
        {
            if (this.CheckStateEnabled)
            {

                // Clearing first stops rows from an earlier check from piling up next to the new
                // ones.
                if (this.NestBarRow.BAR_CHK.ToEnumType<NestBarCheckState>() != NestBarCheckState.UnChecked)
                    ClearCheckState();

                if (errors != null && errors.Length != 0)
                {
                    // Maps each error type to a running count. The count both keeps suivi rows to
                    // one per type and gives the order number of each grugeage row.
                    System.Collections.Generic.Dictionary<NestbarErrorTypeValue, int> subs = new  System.Collections.Generic.Dictionary<NestbarErrorTypeValue, int>();
                    foreach (CheckError error in errors)
                    {
                        if (!subs.ContainsKey(error.Type))
                        {
                            NormeLin.Plm.NestBar_Pb_Suivi.NestBar_Pb_Suivi_Row suivi = new NestBar_Pb_Suivi_Row(optimizeCuttingViewTable.NestBarPbSuiviTable.GetTable());
                            suivi.BAR_ID = this.NestBarRow.BAR_ID;
                            suivi.BPS_TYP = (int) error.Type;
                            suivi.BPS_CTRL = 0;
                            suivi.BPS_DAT = DateTime.Now;
                            suivi.USR_ID = Core.Base.CurrentUser.ID;

                            optimizeCuttingViewTable.NestBarPbSuiviTable.NewRow(suivi);
                            this.NestBarPbSuiviRows.Add(suivi);
                            subs.Add(error.Type, 0);

                        }

                        // Reads the count before it is increased, so order numbers start at 0 for
                        // each type. For example, three PIECE errors give one suivi row and
                        // grugeage rows with order 0, 1 and 2.
                        int ord = subs[error.Type];
                        subs[error.Type]++;

                        // Only PIECE errors get a grugeage row with a message and a piece
                        // reference; other types get just their suivi row.
                        if (error.Type != NestbarErrorTypeValue.PIECE) continue;

                        NormeLin.Plm.NestBar_Pb_Grugeage.NestBar_Pb_Grugeage_Row grug = new NestBar_Pb_Grugeage_Row(optimizeCuttingViewTable.NestBarPbGrugeageTable.GetTable()) ;
                        grug.BAR_ID = this.NestBarRow.BAR_ID;
                        grug.BPG_ORD =  ord;
                        int? Pce_Id =  error.PceId;
                        // When the error has no piece id, PCE_ID is left unset.
                        if (Pce_Id.HasValue) grug.PCE_ID = Pce_Id.Value; 
                        grug.BPG_TYP = 0;
                        grug.BPG_MESS = error.Message;
                        grug.BPG_DAT = DateTime.Now; 
                        grug.USR_ID = Core.Base.CurrentUser.ID;
                        optimizeCuttingViewTable.NestBarPbGrugeageTable.NewRow(grug);

                        this.NestBarPbGrugeageRows.Add(grug);

                    }
                    this.superTooltipInfo = null;
                    this.NestBarRow.BAR_CHK = (int)NestBarCheckState.CheckedAndError;
                    return;
                }
                this.superTooltipInfo = null; 
                this.NestBarRow.BAR_CHK = (int)NestBarCheckState.CheckedAndValid;
                return;
            }
            throw new InvalidOperationException("La vérification des erreurs est désactivée dans cette display");
        }

        /// <summary>
        /// Validates all of this bar's suivi rows, or only those of the given type, by passing each
        /// to the row overload. Throws unless checking is enabled and the bar is CheckedAndError.
        /// </summary>
        public void Validate(NestbarErrorTypeValue? type = null)
        {
            if (this.CheckStateEnabled)
            {
                if (this.NestBarRow.BAR_CHK.ToEnumType<NestBarCheckState>() == NestBarCheckState.CheckedAndError)
                {
                    string sel = null;

                    if (type.HasValue)
                    {
                        // The type is written as its integer value because BPS_TYP stores the enum
                        // cast to int.
                        sel = $"BAR_ID = {this.NestBarRow.BAR_ID} AND BPS_TYP = {(int)type.Value}"; 
                    }
                    else
                            sel = $"BAR_ID = {this.NestBarRow.BAR_ID}";
                    NormeLin.Plm.NestBar_Pb_Suivi.NestBar_Pb_Suivi_Row[] rows = optimizeCuttingViewTable.NestBarPbSuiviTable.Select(sel);
                    NormeLin.Plm.NestBar_Pb_Suivi.NestBar_Pb_Suivi_Row row;

                    for (int i = 0; i < rows.Length; i++)
                    {
                        row = rows[i];
                        Validate(row);
                    }
                }
                else
                    throw new InvalidOperationException("Enregistrement pour effacement, incorrect");
            }
            else
                throw new InvalidOperationException("L'effacement des erreurs est désactivé dans cette display");
        }

        /// <summary>
        /// Calls Validate on a single suivi row. It then looks up this bar's suivi rows again, and
        /// when that lookup returns none, it marks the bar CheckedAndValid and clears the tooltip.
        /// </summary>
        public void Validate(NestBar_Pb_Suivi_Row row)
        {
            if (row == null) throw new ArgumentNullException("Row can't to be null");
            if (this.CheckStateEnabled)
            {
                if (this.NestBarRow.BAR_CHK.ToEnumType<NestBarCheckState>() == NestBarCheckState.CheckedAndError)
                {
                    row.Validate();
                    var nestRows = optimizeCuttingViewTable.NestBarPbSuiviTable.Select($"Bar_id = {this.NestBarRow.BAR_ID}");
                    // The state changes only when no suivi rows are left for the bar, so the bar
                    // stays in error while any follow-up row remains.
                    if (nestRows == null || nestRows.Length == 0)
                    {
                        this.superTooltipInfo = null;
                        this.NestBarRow.BAR_CHK = (int)NestBarCheckState.CheckedAndValid;
                    }

                }
                else
                    throw new InvalidOperationException("Enregistrement pour effacement, incorrect");
            }
            else
                throw new InvalidOperationException("L'effacement des erreurs est désactivé dans cette display");
        }

        /// <summary>
        /// Recomputes the usable and scrap lengths; the computation itself is delegated.
        /// </summary>
        public void RefreshScrap()
        {
            this.ComputeUsableAndScrapLength();
        }

        /// <summary>
        /// Makes any negative sub-bar Ord positive, so -3 becomes 3; zero and positive values are
        /// kept.
        /// </summary>
        public void SetSubBarOrd()
        {
            SousBar subBar; 
            for (int i = 0; i < sousBarreObjects.Count; i++)
            {
                subBar = sousBarreObjects[i];
                if (subBar.Ord < 0)
                    subBar.Ord = -subBar.Ord; 
                
            }
        }

        /// <summary>
        /// Sub-bars are cleared only when the bar is EMPTY or FREE; in any other state nothing
        /// happens.
        /// </summary>
        public void ClearSousBarre()
        {
            if (BAR_STATE == BarState.EMPTY || BAR_STATE == BarState.FREE)
            {
                ClearSousBars();
            }

        }

        public void InitSousBarre () 
        {

            // Nothing happens when childRows is null or when the bar is neither EMPTY nor FREE.
            if (childRows != null)
            {
                if (BAR_STATE == BarState.EMPTY || BAR_STATE == BarState.FREE)
                {
                    // Lengths are computed before the sub-bars are built, and the split that
                    // follows depends on the state: EMPTY bars get lead-cut sub-bars, FREE bars
                    // get group-macro sub-bars.
                    linearNestingManager.ComputeLength(); 

                    if (BAR_STATE == BarState.EMPTY)
                        SplitLeadCutSubBars();
                    else if (BAR_STATE == BarState.FREE)
                        BuildGroupMacroSubBars();

                    bool haveSubLnum = false;

                    // Stops at the first sub-bar whose nesting row has a DBNull BAR_LOC; sub-bars
                    // with no nesting row are skipped.
                    foreach (SousBar sub in sousBarreObjects)

                    {
                        if (haveSubLnum) break;
                        if (sub.NestBarRow != null)
                            if (sub.NestBarRow.BAR_LOC == DBNull.Value)
                                haveSubLnum = true;
                    }

                    // The length is computed again, with both flags false, only when such a
                    // sub-bar was found.
                    if (haveSubLnum) ComputeLength(false, false);
                }
            }
        }
    }
    #endregion
}
