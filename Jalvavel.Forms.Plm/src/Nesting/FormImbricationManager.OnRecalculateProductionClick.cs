/*
 * Handles five grid-menu actions on the currently selected production-run rows of the nesting
 * manager: recalculating production, checking parts, launching production, listing warnings and
 * merging runs. Each handler reads the selected rows of dgvMef, casts their bound items to
 * Fabjob_Row and gathers their MEF_ID values before calling the data factories or a FormProcess
 * worker. The recalculate, check and launch handlers set SuspendBindingNormeLinBase to true for
 * the whole operation and clear it in a finally block, so early returns and exceptions also
 * restore binding. The recalculate and launch handlers first require ForceUserToSave to succeed.
 * The merge handler runs a chain of validations that each abort by throwing, and reports the
 * failure in its single catch block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Cad;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Production;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.ProgressMonitor;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
    {
        private void OnRecalculateProductionClick(object a, EventArgs b)
        {
            // Nothing is recalculated unless pending edits are saved first; a false result cancels
            // the action.
            if (!ForceUserToSave())
                return;
            SuspendBindingNormeLinBase = true;
            try
            {
                List<int> intList = new List<int>();
                List<Fabjob_Row> selectedRows = new List<Fabjob_Row>();
                List<Fabjob_Row> checkedRows = new List<Fabjob_Row>();
                // Rows are walked from the last selected index down, so the ID and row lists end
                // up in reverse selection order; rows whose bound item is not a Fabjob_Row are
                // skipped.
                for (int index = Form.dgvMef.SelectedRow.Count - 1; index >= 0; --index)
                {
                    Fabjob_Row dataBoundItem = Form.dgvMef.SelectedRow[index].DataBoundItem as Fabjob_Row;
                    if (dataBoundItem != null)
                    {
                        intList.Add(dataBoundItem.MEF_ID.ToInt32(0));
                        selectedRows.Add(dataBoundItem);
                        // Only rows whose MEF_CHECK converts to 1 are collected for the update
                        // that runs before the recalculation.
                        if (dataBoundItem.MEF_CHECK.ToInt32(0) == 1)
                            checkedRows.Add(dataBoundItem);
                    }
                }
                // With no usable row selected, the handler does nothing beyond toggling the
                // binding flag.
                if (intList.Count > 0)
                {
                    // Checked rows are pushed through RunMefUpdate before the recalculation worker
                    // is built from the full ID list.
                    if (checkedRows.Count > 0)
                        RunMefUpdate(checkedRows, true);
                    // The progress job works at the Mef level and receives every collected ID
                    // through BradavanId.
                    FormProcess process = new FormProcess(new CalcProdProgress(NormeLin.Base.Enums.ProgressBarLevel.Mef, null)
                    {
                        BradavanId = intList
                    }, false, true, false, false);
                    try
                    {
                        process.RunWorkerAsync();
                    }
                    finally
                    {
                        // The process form is disposed as soon as RunWorkerAsync returns or
                        // throws; aadh is then called with the selected rows only if no exception
                        // escaped.
                        process?.Dispose();
                    }
                    aadh(selectedRows, true);
                }
            }
            finally
            {
                SuspendBindingNormeLinBase = false;
            }
        }

        private void OnCheckPartsClick(object a, EventArgs b)
        {
            List<Row> partsInError;
            int num;
            // The check runs only when the 3D engine setting is on; otherwise a warning box is
            // shown and nothing else happens.
            if (ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine)
            {
                SuspendBindingNormeLinBase = true;
                try
                {
                    // Both early returns sit inside the try, so the binding flag is still reset by
                    // the outer finally.
                    if (Form.dgvMef.SelectedRow.Count <= 0)
                        return;
                    partsInError = new List<Row>();
                    for (num = Form.dgvMef.SelectedRow.Count - 1; num >= 0; --num)
                    {
                        Fabjob_Row dataBoundItem = Form.dgvMef.SelectedRow[num].DataBoundItem as Fabjob_Row;
                        if (dataBoundItem != null)
                            partsInError.Add(dataBoundItem);
                    }
                    if (partsInError.Count <= 0)
                        return;
                    // The selected rows are passed as an array with the RemoveAll filter at the
                    // Mef check level.
                    CheckPartArgs checkPartArgs = new CheckPartArgs(ValvoNia.Base.Enums.CheckPartLevel.Mef, partsInError.ToArray(), ValvoNia.Base.Enums.CheckPartFilter.RemoveAll);
                    CheckPartProcess checkPartProcess = new CheckPartProcess();
                    FormProcess frm = new FormProcess(checkPartProcess, false, true, false, false);
                    try
                    {
                        try
                        {
                            // Any exception from the worker is shown to the user and not rethrown,
                            // and the check process is disposed before the process form.
                            frm.RunWorkerAsync(checkPartArgs);
                        }
                        catch (Exception ex)
                        {
                            ElnoRa.MessageBox.Show(ex);
                        }
                        finally
                        {
                            checkPartProcess.Dispose();
                        }
                    }
                    finally
                    {
                        frm?.Dispose();
                    }
                }
                finally
                {
                    SuspendBindingNormeLinBase = false;
                }
            }
            else
                ElnoRa.MessageBox.Show(Traduction.TradWord("Cette fonctionnalité n'est pas compatible avec l'affichage 3D !"), "Avertissement", ValvoNia.Base.Enums.SP_Message_Image.Warning, MessageBoxButtons.OK);
        }

        private void OnLaunchProductionClick(object a, EventArgs b)
        {
            List<Fabjob_Row> fabjobRowList = new List<Fabjob_Row>();
            int index;
            if (!ForceUserToSave())
                return;
            SuspendBindingNormeLinBase = true;
            try
            {
                List<int> intList = new List<int>();
                // Each valid selected row is flagged in memory with MEF_USI and NES_CTRL set to 1
                // before the database updates run.
                for (index = Form.dgvMef.SelectedRow.Count - 1; index >= 0; --index)
                {
                    Fabjob_Row dataBoundItem = Form.dgvMef.SelectedRow[index].DataBoundItem as Fabjob_Row;
                    if (dataBoundItem != null)
                    {
                        intList.Add(dataBoundItem.MEF_ID.ToInt32(0));
                        dataBoundItem.MEF_USI = 1;
                        dataBoundItem.NES_CTRL = 1;
                        // MEF_CHK_PROD becomes 2 only when the ProductionManager module is
                        // licensed and the row's MEF_PCS is 1; for example MEF_PCS 0 leaves
                        // MEF_CHK_PROD unchanged.
                        if (ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager) && dataBoundItem.MEF_PCS.ToInt32(0) == 1)
                            dataBoundItem.MEF_CHK_PROD = 2;
                        fabjobRowList.Add(dataBoundItem);
                    }
                }
                if (intList.Count > 0)
                {
                    // Bars of every selected run are marked as needing recalculation, and the
                    // production-check flag is set in the database only under the same module
                    // condition used above.
                    NormeLin.Plm.NestBar.NestBar_Factory.UpdateBarNeedRecalcForMef(intList);
                    if (ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
                        Fabjob_Factory.UpdateFabjobNeedCheckProductionMef(intList);
                    // The rows modified in the loop are then written through RunMefUpdate.
                    RunMefUpdate(fabjobRowList, true);
                }
            }
            finally
            {
                SuspendBindingNormeLinBase = false;
            }
        }

        private void OnShowMefWarningsClick(object a, EventArgs b)
        {
            // Warnings are listed only for a single selected row and only when fabjobElement has a positive
            // ID.
            if (Form.dgvMef.SelectedRow.Count != 1 || !(fabjobElement != null) || fabjobElement.ID <= 0)
                return;
            Fabjob_Row dataBoundItem = Form.dgvMef.SelectedRow[0].DataBoundItem as Fabjob_Row;
            // Part rows are fetched by fabjobElement's ID, while the header text uses the selected grid row.
            Fabdet_Table byMefId = Fabdet_Factory.GetByMefId(fabjobElement.ID);
            // Each condition below appends its own line, so several warnings can appear together;
            // the dialog is shown even when only the header line is present.
            string text = Traduction.TradWord("Ce bois est associé à") + " : " + dataBoundItem.MEF_NAM + Environment.NewLine;
            if (dataBoundItem.MEF_USI.ToInt32(0) > 0)
                text = text + "- : " + Traduction.TradWord("lancement du plan de production") + Environment.NewLine;
            if (dataBoundItem.MEF_CHK_PROD.ToInt32(0) > 0)
                text = text + "- : " + Traduction.TradWord("en cours de production") + Environment.NewLine;
            // The part table is fetched once and scanned once per LMF_MOD code: 1, 2, 3, 4 and 99
            // each add a line if at least one part carries that code.
            Fabdet_Table source1 = byMefId;
            Func<Fabdet_Row, bool> predicate1 = f => f.LMF_MOD.ToInt32(0) == 1;
            if (source1.Any(predicate1))
                text = text + "- : " + Traduction.TradWord("position modifiée") + Environment.NewLine;
            Fabdet_Table source2 = byMefId;
            Func<Fabdet_Row, bool> predicate2 = f => f.LMF_MOD.ToInt32(0) == 2;
            if (source2.Any(predicate2))
                text = text + "- : " + Traduction.TradWord("quantité modifiée") + Environment.NewLine;
            Fabdet_Table source3 = byMefId;
            Func<Fabdet_Row, bool> predicate3 = f => f.LMF_MOD.ToInt32(0) == 3;
            if (source3.Any(predicate3))
                text = text + "- : " + Traduction.TradWord("composant et finition modifiées") + Environment.NewLine;
            Fabdet_Table source4 = byMefId;
            Func<Fabdet_Row, bool> predicate4 = f => f.LMF_MOD.ToInt32(0) == 4;
            if (source4.Any(predicate4))
                text = text + "- : " + Traduction.TradWord("pièce supprimé") + Environment.NewLine;
            Func<Fabdet_Row, bool> predicate5 = f => f.LMF_MOD.ToInt32(0) == 99;
            if (byMefId.Any(predicate5))
                text = text + "- : " + Traduction.TradWord("retouché") + Environment.NewLine;
            FormLogManager frm = new FormLogManager(text, Traduction.TradWord("Attention"), Traduction.TradWord("Attention") + " !");
            try
            {
                frm.Load();
                frm.ShowDialog();
            }
            finally
            {
                frm?.Dispose();
            }
        }

        private void OnMergeMefClick(object a, EventArgs b)
        {
            List<int> intList;
            int num1;
            // The current cursor is saved here and restored in the finally block, including after
            // the early return on an empty selection.
            Cursor cursor = Form.Cursor;
            string message = string.Empty;
            try
            {
                Form.Cursor = Cursors.WaitCursor;
                if (Form.dgvMef.SelectedRow.Count <= 0)
                    return;
                intList = new List<int>();
                // Duplicate MEF_ID values are dropped while first-seen order is kept, so selecting
                // IDs 7, 12, 7 yields the list 7, 12.
                for (num1 = 0; num1 < Form.dgvMef.SelectedRow.Count; ++num1)
                {
                    int num2 = (Form.dgvMef.SelectedRow[num1].DataBoundItem as Fabjob_Row).MEF_ID.ToInt32(0);
                    if (intList.Contains(num2))
                        continue;
                    intList.Add(num2);
                }
                Nesting_Table nestingByMefIdList = Nesting_Factory.GetAllNestingByMefIdList(intList);
                // Any provisional nesting among the selected runs stops the merge before the
                // production checks.
                if (nestingByMefIdList.Any(nesting => nesting.NES_TYP.ToEnumType<NestingType>() == NestingType.Provisoire))
                    throw new ApplicationException("Il y a encore des imbrications de type estimative, vous devez toutes les rendre définitives avant de confirmer.");
                if (nestingByMefIdList != null && nestingByMefIdList.Count > 0)
                {
                    foreach (Nesting_Row nestingRow in nestingByMefIdList)
                    {
                        using (DbDataReader dr = NormeLin.Plm.Production.Processing_Factory.GetExportAfterUpdate(nestingRow.NES_ID.ToInt32(0)))
                        {
                            // The condition throws exactly when the export reader exists and has
                            // rows, meaning that nesting already has export data after update; a
                            // null reader lets the loop continue.
                            if (!((dr?.HasRows ?? false) == false))
                                throw new ApplicationException("Le bois est engagé en production. Il ne peut pas être modifié.");
                        }
                    }
                }
                Nestdet_Table nestdetTable = Nestdet_Factory.GetByMefIds(intList, new NestingType?());
                // The value -1 means no regrouping level has been seen yet; the first row stores
                // its level and any later row with a different level throws, so levels 2, 2, 3
                // fail on the third row.
                int? nullable = new int?(-1);
                foreach (Nestdet_Row nestdetRow in nestdetTable)
                {
                    int num2 = nestdetRow.NiveauRegroupementActuel(true);
                    if (nullable.HasValue)
                    {
                        int num3 = nullable.GetValueOrDefault();
                        if (num3 != -1 && num3 != num2)
                            throw new ApplicationException("Impossible d'uniformiser les niveaux de regroupements des bois.");
                    }
                    if (nullable.GetValueOrDefault() == -1 && nullable.HasValue)
                        nullable = new int?(num2);
                }
                // The part references are gathered into message before throwing, which makes the
                // catch block show them as a warning list instead of the raw exception.
                DataTable notNestedPartsByMefIds = Nestdet_Factory.GetNotNestedPartsByMefIds(intList);
                if ((notNestedPartsByMefIds?.Rows?.Count ?? 0) != 0)
                {
                    foreach (DataRow row in notNestedPartsByMefIds.Rows)
                        message = message + Environment.NewLine + row["REF"].ToString().Trim();
                    throw new ApplicationException("Ces pièces n'ont pas été imbriquées.");
                }
                // Same as above, but each line also carries the existe en and MET_NAM columns of
                // the duplicated part.
                DataTable partsWithGuidByMefIds = Nestdet_Factory.GetSamePartsWithGUIDByMefIds(intList);
                if ((partsWithGuidByMefIds?.Rows?.Count ?? 0) != 0)
                {
                    foreach (DataRow row in partsWithGuidByMefIds.Rows)
                        message = message + Environment.NewLine + row["REF"].ToString().Trim() + " " + row["existe en"].ToString().Trim() + " " + row["MET_NAM"].ToString().Trim();
                    throw new ApplicationException("Ces pièces n'ont pas été imbriquées.");
                }
                ConnectionFlavorBase connection = ConnexionManager.PlmMain;
                using (DbTransactionManager dbTransactionManager = new DbTransactionManager(connection))
                {
                    // The largest selected ID is passed first along with the full list; for IDs 7,
                    // 12, 30 that is 30.
                    Fabjob_Factory.MergeMefList(intList.Max(), intList);
                    dbTransactionManager.Commit();
                    // The rows returned by zxr are handed to aadh only when that list is
                    // non-empty.
                    List<Fabjob_Row> fabjobRow = zxr(intList);
                    if (fabjobRow != null && fabjobRow.Count > 0)
                        aadh(fabjobRow, true);
                }
            }
            catch (Exception ex)
            {
                // An empty message means the failure did not come from the part checks, so the
                // exception itself is shown; otherwise its translated text is shown as a warning
                // with the collected references.
                if (message == "")
                {
                    ElnoRa.MessageBox.Show(ex);
                }
                else
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord(ex.Message), "", ValvoNia.Base.Enums.SP_Message_Image.Warning, message);
                }
            }
            finally
            {
                Form.Cursor = cursor;
            }
        }
    }
}
