/*
 * Hooks the form manager's save and cancel steps to clean up data tied to nesting rows the user
 * deleted. BeforeSave runs the aacz check, then reads the deleted fabjob rows to plan removals in
 * related modules and queue their nestdet file rows into SpDatabase, and finally flags fabdet rows
 * whose quantity is used up by deleted nestdet rows. AfterSave takes those queued tables back out
 * of SpDatabase, clears locks, and only then starts the plate nesting task built in BeforeSave.
 * The fields loadingTask, fabdetTable, nestdetFileTable and selectedFabjobs carry state from
 * BeforeSave to AfterSave or Cancel.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Module;
    using NormeLin.Plm.Fabdet;
    using Jalvavel.Forms.Data;
    using Jalvavel.Processes.Plm.Met;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
    {
        protected override void BeforeSave(CancelEventArgs e)
        {
            base.BeforeSave(e);
            // Reset first, so a task left from an earlier save can't be started by AfterSave
            // unless this save builds a new one.
            this.loadingTask = null;
            // A failing aacz check cancels the save before any cleanup is prepared.
            if (!this.aacz())
            {
                e.Cancel = true;
            }
            else
            {
                if ((this.stockLinkCount >= 0) || ModuleManager.Manager.HaveModule(Features.ProductionManager) || ModuleManager.Manager.HaveModule(Features.PlateNesting))
                {
                    // Deleted rows only keep their Original version, which is why every field
                    // below is read with DataRowVersion.Original.
                    DataRow[] rowArray = this.fabjobTable.SelectDataRows("", "", DataViewRowState.Deleted);
                    if (rowArray.Length > 0)
                    {
                        List<int> imbricationIdList = new List<int>();
                        this.idPairs = new List<Tuple<int, int>>();
                        // Maps each deleted MEF_ID to its NESTING_INSTALLER for the palletizing
                        // cleanup; a MEF_ID that appears twice among the deleted rows makes Add
                        // throw.
                        Dictionary<int, string> dictionary = new Dictionary<int, string>();
                        foreach (DataRow row in rowArray)
                        {
                            imbricationIdList.Add(row["MEF_ID", DataRowVersion.Original].ToInt32());
                            dictionary.Add(row["MEF_ID", DataRowVersion.Original].ToInt32(), row["NESTING_INSTALLER", DataRowVersion.Original].ToString());
                            this.idPairs.Add(new Tuple<int, int>(row["MEF_ID", DataRowVersion.Original].ToInt32(), row["MEF_ID_FROM", DataRowVersion.Original].ToInt32()));
                        }
                        if (imbricationIdList.Count > 0)
                        {
                            if (ModuleManager.Manager.HaveModule(Features.PlateNesting))
                            {
                                PlateNestingCleaner cleaner = new PlateNestingCleaner(imbricationIdList);
                                cleaner.Initialize();
                                // The task is created but not started here; AfterSave starts it
                                // once the save is done, and aadl runs as its continuation when it
                                // finishes.
                                this.loadingTask = new Task(delegate {
                                    cleaner.Initialize();
                                });
                                if (this.loadingTask != null)
                                {
                                    this.loadingTask.ContinueWith(new Action<Task>(this.aadl));
                                }
                                if (ModuleManager.Manager.HaveModule(Features.Palletization))
                                {
                                    // Each installer entry gets its own cleaner and background
                                    // task, so these run while the save goes on and are not
                                    // awaited.
                                    foreach (KeyValuePair<int, string> item in dictionary)
                                    {
                                        PalettizingCleaner palettizingCleaner = new PalettizingCleaner(item.Key, item.Value);
                                        Task.Factory.StartNew(delegate {
                                            // No message is posted when the cleaner has no nesting
                                            // ids to remove.
                                            if (palettizingCleaner.deleteAction.nestingIdList.Length <= 0)
                                            {
                                                return;
                                            }
                                            threading.InvokeMethod(delegate {
                                                // The middle text fragment is chosen by whether
                                                // exactly one nesting id is listed, so one id and
                                                // several ids get different wording.
                                                DatabaseOperations.PostCoreMessage(global::aps.aicm(393833) + (Convert.ToInt32(palettizingCleaner.deleteAction.nestingIdList.Length) == 1 ? global::aps.aicm(393840) : global::aps.aicm(393858)) + palettizingCleaner.deleteAction.nestingInstaller + global::aps.aicm(393787));
                                            });
                                        });
                                    }
                                }
                            }
                            if (this.stockLinkCount >= 0)
                            {
                                // Kept in nestingTable for later use. Only done when stockLinkCount is zero or more.
                                this.nestingTable = NormeLin.Plm.Nesting.Nesting_Factory.GetByMefIdSansProvisoire(imbricationIdList);
                            }
                            // Workstation updates need both the ProductionManager module and the
                            // MefRemovedUpdateWorkstation setting.
                            if (ModuleManager.Manager.HaveModule(Features.ProductionManager) && ValvoNia.Base.Param.MefRemovedUpdateWorkstation)
                            {
                                new MefWsUpdater(imbricationIdList).Update();
                            }
                            this.nestdetFileTable = NormeLin.Plm.NestdetFile.NestdetFile_Factory.GetByMefIdList(imbricationIdList);
                            if ((this.nestdetFileTable != null) && (this.nestdetFileTable.Count > 0))
                            {
                                // The nestdet file rows are registered with SpDatabase and marked
                                // deleted, so the save processes their removal; AfterSave takes
                                // the table back out.
                                threading.InvokeMethod(new MethodInvoker(this.aadm));
                                base.SpDatabase.Add(this.nestdetFileTable);
                                this.nestdetFileTable.Delete(false);
                            }
                        }
                    }
                }
                // Second phase: deleted nestdet rows give back quantity on the matching fabdet
                // rows of the current fabjob that still have status MEFI.
                if (this.nestdetTable != null)
                {
                    DataRow[] rowArray2 = this.nestdetTable.SelectDataRows("", "", DataViewRowState.Deleted);
                    if (rowArray2.Length > 0)
                    {
                        this.fabdetTable = NormeLin.Plm.Fabdet.Fabdet_Factory.GetByMefId(this.currentFabjob.MEF_ID.ToInt32());
                        HashSet<int> set = new HashSet<int>();
                        if ((this.fabdetTable != null) && (this.fabdetTable.Count > 0))
                        {
                            foreach (DataRow row2 in rowArray2)
                            {
                                int num = row2["LMF_REV_QTY", DataRowVersion.Original].ToInt32();
                                int num2 = row2["GAB_ID", DataRowVersion.Original].ToInt32();
                                int num3 = row2["GVV_ID", DataRowVersion.Original].ToInt32();
                                int num4 = row2["PLT_ID", DataRowVersion.Original].ToInt32();
                                // Consumes the deleted row's quantity from the first matching
                                // fabdet row on each pass. Example: num=2 and LMF_QTY=5 leaves
                                // LMF_QTY=3 and ends the loop; num=5 and LMF_QTY=3 sets LMF_QTY to
                                // 0, records its LMF_ID, and goes on with num=2. The loop also
                                // stops when no matching row is found.
                                while (num > 0)
                                {
                                    Fabdet_Row[] rowArray3 = this.fabdetTable.Select(this.GetPartFilter(num2, num3, num4) + " AND LFI_STATUS='MEFI'");
                                    if (rowArray3.Length == 0)
                                    {
                                        break;
                                    }
                                    int num5 = rowArray3[0].LMF_QTY.ToInt32();
                                    if (num >= num5)
                                    {
                                        num -= num5;
                                        rowArray3[0].LMF_QTY = 0;
                                        set.Add(rowArray3[0].LMF_ID.ToInt32());
                                    }
                                    else
                                    {
                                        rowArray3[0].LMF_QTY = num5 - num;
                                        num = 0;
                                    }
                                }
                            }
                            // The quantity edits are rolled back, so they only serve to find the
                            // rows that were fully used up; just those rows, looked up by primary
                            // key after the rollback, get LMF_MOD set to 2.
                            if (this.fabdetTable.IsUpdate())
                            {
                                this.fabdetTable.RejectChanges();
                                foreach (int num6 in set)
                                {
                                    Fabdet_Row row3 = this.fabdetTable.FindPrimaryKey(new object[] { num6 });
                                    if (row3 != null)
                                    {
                                        row3.LMF_MOD = 2;
                                    }
                                }
                            }
                            if (this.fabdetTable.IsUpdate())
                            {
                                // Removing before adding keeps the table in SpDatabase only once
                                // when BeforeSave runs again for the same table.
                                if (base.SpDatabase.Contains(this.fabdetTable))
                                {
                                    base.SpDatabase.Remove(this.fabdetTable);
                                }
                                base.SpDatabase.Add(this.fabdetTable);
                            }
                        }
                    }
                }
            }
        }

        protected override void AfterSave()
        {
            base.AfterSave();
            // Both tables are taken out of SpDatabase so a later save doesn't process them again.
            if ((this.fabdetTable != null) && base.SpDatabase.Contains(this.fabdetTable))
            {
                base.SpDatabase.Remove(this.fabdetTable);
            }
            if ((this.nestdetFileTable != null) && base.SpDatabase.Contains(this.nestdetFileTable))
            {
                base.SpDatabase.Remove(this.nestdetFileTable);
            }
            this.lockManager.Clear();
            this.aacd();
            // Goes back to the MEF level unless that tab is already selected.
            if (base.Form.spTabStrip1.SelectedTab != base.Form.btnLevelMef)
            {
                this.SelectLevelNav(true, null);
            }
            if (this.loadingTask != null)
            {
                // The plate nesting cleanup begins only here, after the save has gone through; a
                // cancelled save never reaches this point.
                this.loadingTask.Start();
            }
            this.OnLoadStateString(true);
            this.selectedFabjobs = null;
        }

        protected override void Cancel()
        {
            // Cancel only releases locks, runs aacd and drops the selection; the fields set in
            // BeforeSave are left as they are.
            this.lockManager.Clear();
            this.aacd();
            this.selectedFabjobs = null;
        }
    }
}
