/*
 * Handles the stock and part grid actions of the plate nesting form. It rotates a stock plate,
 * explodes a stock row into its nestings, enables the explode button, regenerates drafter files
 * for selected parts, and opens the folder of a part's ini or dpr file. Each action is logged
 * first. The stock handlers call ForceUserToSave when the cancel button is enabled and go on only
 * if that button is disabled afterwards. Stock edits sit between BeginStockEdit and EndStockEdit,
 * with the binding source's list-changed events switched off while fields are written.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using NormeLin;
    using Jalvavel.Forms.Plm.Nesting.Actcut;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ElnoRa;
    using Jalvavel.Solrozo.Base.Helpers;
    using ValvoNia.Base.Enums;
    using NormeLin.Base.PlateScrap;
    using NormeLin.Plm.Nestdet;
    using NormeLin.Plm.Neststk;
    using NormeLin.Plm.OptimizeCuttingView;
    using NormeLin.Plm.Plate_Offcut;
    using NormeLin.Plm.StockView;
    using System.Diagnostics;
    using System.IO;
    using Jalvavel.Solrozo.Base.Interfaces;
    using NormeLin.Plm.PlateNesting;
    using Jalvavel.Solrozo.Base.Model;
    using NormeLin.Plm;

    using static Jalvavel.Solrozo.Base.Helpers.ActcutManager;

    /// <summary>
    /// FormPlateNestingManager
    /// </summary>
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        /// <summary>
        /// Turns the current stock plate a quarter turn. A row with no NST_GUID only has its
        /// dimensions swapped. A row with a GUID is rotated through its offcut drafter file first,
        /// and its dimensions are then copied back from the offcut row.
        /// </summary>
        private void RotateStockEvent(object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.ActionUser, ThisMethODNAME.ToCurrentMethodName(), string.Empty, string.Empty);

            if (this.Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }

            // This is checked again rather than using else, so a save forced just above lets the
            // rotation go ahead in the same click.
            if (!this.Form.tsBtnCancel.Enabled)
            {
                // The "as" cast gives null when the bound item is not a StockViewRow, and the
                // handler then does nothing.
                var nestDorrevikViewRow = this.treeViewStock.DataGridView.CurrentRow.DataBoundItem as StockViewRow;

                if (nestDorrevikViewRow == null)
                {
                    return;
                }

                // An empty GUID means no offcut file is linked, so the rotation is purely a swap
                // of the row's own fields.
                if (string.IsNullOrEmpty(nestDorrevikViewRow.NST_GUID.ToStringValue()))
                {
                    this.BeginStockEdit();

                    // Events stay off across the three field writes so the grid is not refreshed
                    // half-swapped; ResetCurrentItem below refreshes it once.
                    this.treeViewStock.BsStock.RaiseListChangedEvents = false;

                    // Length is kept before it is overwritten so the swap works; a 3000 x 1500
                    // plate becomes 1500 x 3000.
                    var stockLength = nestDorrevikViewRow.NestDorrevikRow.NST_LEN.ToDouble();

                    nestDorrevikViewRow.NestDorrevikRow.NST_LEN = nestDorrevikViewRow.NestDorrevikRow.NST_WDT;

                    nestDorrevikViewRow.NestDorrevikRow.NST_WDT = stockLength;

                    // Rotation cycles 0 to 3; for example NST_ROT 3 gives (3 + 1) % 4 = 0.
                    var stockRotation = (nestDorrevikViewRow.NestDorrevikRow.NST_ROT.ToInt32() + 1) % 4;

                    nestDorrevikViewRow.NestDorrevikRow.NST_ROT = stockRotation;

                    this.treeViewStock.BsStock.RaiseListChangedEvents = true;

                    this.Action_Save();

                    this.EndStockEdit();

                    this.treeViewStock.BsStock.ResetCurrentItem();

                    return;
                }

                // An empty or missing dpr path shows a warning and returns before BeginStockEdit,
                // so no edit is left open.
                var dprFilePath = SolrozoPathHelper.GetFirstValidDprOffcutFilePath(nestDorrevikViewRow.NST_GUID.ToStringValue(),
                    nestDorrevikViewRow.NST_FILENAME.ToStringValue());

                if (string.IsNullOrWhiteSpace(dprFilePath))
                {
                    MessageBox.Show(Traduction.TradWord(ThisMETHodName._09768257(399555)), this.Form.Titre);

                    return;
                }

                if (!File.Exists(dprFilePath))
                {
                    MessageBox.Show(Traduction.TradWord(ThisMETHodName._09768257(399555)),
                        this.Form.Titre,
                        SP_Message_Image.Warning,
                        dprFilePath,
                        null);

                    return;
                }

                // Offcut rows are matched by comparing GUID strings; if none matches, the handler
                // returns silently with no edit started.
                var plateOffcutRow = this.plateOffcutTable.FirstOrDefault((offcut) => offcut.NST_GUID.ToStringValue() == nestDorrevikViewRow.NST_GUID.ToStringValue());

                if (plateOffcutRow == null)
                {
                    return;
                }

                // From here on, EndStockEdit and ResetCurrentItem run after either catch block,
                // because neither catch rethrows.
                this.BeginStockEdit();

                try
                {
                    var rotated = false;

                    using (var database = new SP_Database(null))
                    {
                        database.Add(this.plateOffcutTable);

                        var plateScrapTable = PlateScrap_Factory.GetByCpyId(CurrentCompany.ID, null);

                        var drafterFileManager = new DrafterFileManager(this.profileTable, plateScrapTable);

                        // The same quarter-turn step as the plain path; it is passed to the
                        // drafter rotation as the target rotation.
                        var rotation = (nestDorrevikViewRow.NestDorrevikRow.NST_ROT.ToInt32() + 1) % 4;

                        rotated = drafterFileManager.PlateOffcutDoDrafterAction(DrafterFileManager.DrafterAction.Rotation, plateOffcutRow, rotation, true);

                        if (rotated)
                        {
                            this.treeViewStock.BsStock.RaiseListChangedEvents = false;

                            var offcutLength = plateOffcutRow.PLO_LEN.ToDouble();

                            var offcutWidth = plateOffcutRow.PLO_WDT.ToDouble();

                            // Even rotations keep the offcut's own length and width, odd ones swap
                            // them. For PLO_LEN 2000, PLO_WDT 800 and rotation 1, the row becomes
                            // NST_LEN 800 and NST_WDT 2000.
                            nestDorrevikViewRow.NestDorrevikRow.NST_LEN = rotation % 2 == 0 ? offcutLength : offcutWidth;

                            nestDorrevikViewRow.NestDorrevikRow.NST_WDT = rotation % 2 == 0 ? offcutWidth : offcutLength;

                            nestDorrevikViewRow.NestDorrevikRow.NST_ROT = rotation;

                            // The stock row and the offcut row receive the same rotation value so
                            // later rotations start from the same count.
                            plateOffcutRow.NST_ROT = rotation;

                            this.treeViewStock.BsStock.RaiseListChangedEvents = true;
                        }
                    }

                    // The edit is saved only when the drafter action reported success; otherwise
                    // it is cancelled so the stock row is not left in an edited state.
                    if (rotated)
                    {
                        this.Action_Save();
                    }
                    else
                    {
                        this.Action_Cancel();
                    }
                }
                catch (FileNotFoundException exc)
                {
                    MessageBox.Show(Traduction.TradWord(ThisMETHodName._09768257(399555)),
                        this.Form.Titre,
                        SP_Message_Image.Warning,
                        exc.Message,
                        null);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc);
                }

                this.EndStockEdit();

                this.treeViewStock.BsStock.ResetCurrentItem();
            }
        }

        /// <summary>
        /// Explodes the current stock row into separate stock rows after a yes/no confirmation. It
        /// links each new row to an optimize-cutting entry, has the Agi application explode and
        /// reread the nesting files, then copies back each stock plate's format reference.
        /// </summary>
        private void ListTreatmentEvent(object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.ActionUser, ThisMethODNAME.ToCurrentMethodName(), string.Empty, string.Empty);

            if (this.Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }

            if (!this.Form.tsBtnCancel.Enabled)
            {
                if (MessageBox.Show(Traduction.TradWord(ThisMETHodName._09768257(21240)) + Environment.NewLine + Traduction.TradWord(ThisMETHodName._09768257(21435)),
                            string.Empty,
                            SP_Message_Image.Question,
                            System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }

                try
                {
                    var nestDorrevikViewRow = this.treeViewStock.DataGridView.CurrentRow.DataBoundItem as StockViewRow;

                    if (nestDorrevikViewRow != null)
                    {
                        // The flag is cleared in finally, so it never stays set after an exception
                        // or an early return.
                        this.SuspendBindingNormeLinBase = true;

                        var nestingsList = this.GetAgiPlateNestings();

                        var optimizeCuttingTable = new Dictionary<int, string>();

                        var materialList = new HashSet<MaterialData>();

                        // The exploded rows are paired by index with this stock row's
                        // optimize-cutting entries, selected by matching NST_ID.
                        var nestDorrevikRowList = nestDorrevikViewRow.NestDorrevikRow.Explode();

                        var optimizeCuttingList = this.optimizeCuttingViewTable.OptimizeCuttingList
                            .Where((cutting) => cutting.NestDorrevikRow.NST_ID.ToInt32() == nestDorrevikViewRow.NestDorrevikRow.NST_ID.ToInt32())
                            .ToList();

                        // Both loops use the same bound, Count - 1, so the dictionary keys below
                        // match the rows assigned here. The HashSet keeps one entry per material
                        // even when several cutting entries share one.
                        for (var i = default(int); i < optimizeCuttingList.Count - 1; i++)
                        {
                            materialList.Add(nestingsList.Find((material) => material.Id.Equals(optimizeCuttingList[i].BAR_GUID)));

                            optimizeCuttingList[i].SetStockItem(nestDorrevikRowList[i]);
                        }

                        SpDatabase.Save();

                        for (int i = 0; i < optimizeCuttingList.Count - 1; i++)
                        {
                            // Maps each exploded row's NST_ID to the BAR_GUID of its cutting
                            // entry. A repeated key makes Add throw, which the outer catch
                            // reports.
                            optimizeCuttingTable.Add(nestDorrevikRowList[i].NST_ID.ToInt32(),
                                optimizeCuttingList[i].BAR_GUID.ToString());
                        }

                        // The external explode runs only when at least one material was collected.
                        // The stock view is rebuilt below in either case.
                        if (materialList.Count > 0)
                        {
                            using (var actcutManagerInterface = new AgiApplicationProxy(GetAgiApplicationInstance()))
                            {
                                if (actcutManagerInterface != null)
                                {
                                    try
                                    {
                                        actcutManagerInterface.Obj.Explode(materialList.ToList(),
                                            SolrozoPathHelper.GetMetResulPath(),
                                            nestDorrevikViewRow.NestDorrevikRow.NST_ID.ToInt32(),
                                            optimizeCuttingTable);
                                    }
                                    catch (Exception exc)
                                    {
                                        // A failed explode cancels the pending stock changes
                                        // before the error is shown; the finally block still
                                        // clears the suspend flag.
                                        this.Action_Cancel();

                                        MessageBox.Show(exc);

                                        return;
                                    }

                                    actcutManagerInterface.Obj.ReadAgiFiles(materialList.ToList(),
                                        SolrozoPathHelper.GetMetResulPath(),
                                        CurrentUser.Name.Trim(),
                                        true,
                                        SolrozoHelper.ForceBarExplosion());

                                    // Binding is resumed before the format writes so those changes
                                    // reach the bound rows.
                                    this.SuspendBindingNormeLinBase = false;

                                    // Only plates that have a stock plate whose Id is found as a
                                    // primary key in the stock table get their format updated;
                                    // others are skipped.
                                    foreach (var material in materialList)
                                    {
                                        foreach (var plateNesting in material.PlateNestings)
                                        {
                                            if (plateNesting.StockPlate != null)
                                            {
                                                var nestDorrevikRow = this.nestDorrevikTable.FindPrimaryKey(new object[] { plateNesting.StockPlate.Id });

                                                if (nestDorrevikRow != null)
                                                {
                                                    nestDorrevikRow.NST_FORMAT = plateNesting.StockPlate.FormatReference;
                                                }
                                            }
                                        }
                                    }

                                    this.Action_Save();
                                }
                            }
                        }

                        this.stockViewTable.BuildTable(false);
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc);
                }
                finally
                {
                    this.SuspendBindingNormeLinBase = false;
                }
            }
        }

        /// <summary>
        /// Enables the explode button only when a nest exists for the row's NstId.
        /// </summary>
        private void NestStockEvent(object sender,
            ExplodeButtonEnabledValueRequiredEventArgs e) =>
            e.Enabled = this.NestExists(e.NstId);

        /// <summary>
        /// Collects the id of every selected part row, clears the drafter creator's ws parameters,
        /// generates files for those ids and then reloads the part tools.
        /// </summary>
        private void DgvPartRowActionDrafterAddSelectedRowButton(object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.ActionUser, ThisMethODNAME.ToCurrentMethodName(), string.Empty, string.Empty);

            var nestingsList = new List<string>();

            NormeLin.Plm.Nestdet.Nestdet_Row nestDetRow;

            for (var i = default(int); i < this.dgvPart.SelectedRow.Count; i++)
            {
                // The "as" cast gives null for a row bound to another type.
                nestDetRow = this.dgvPart.SelectedRow[i].DataBoundItem as NormeLin.Plm.Nestdet.Nestdet_Row;

                nestingsList.Add(nestDetRow.GetId());
            }

            this.drafterPartCreator.ClearWsParam();

            this.Generate(nestingsList.ToArray(), FileCreationMode.Normal, true, true, false);

            this.LoadPartTools();
        }

        /// <summary>
        /// Opens the folder holding the selected part's ini file, acting only when exactly one
        /// bound row is selected.
        /// </summary>
        private void DgvPartRowActionOpenTreatmentRowButton(object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.ActionUser, ThisMethODNAME.ToCurrentMethodName(), string.Empty, string.Empty);

            if (this.dgvPart.SelectedRow.Count == 1 && this.dgvPart.SelectedRow[0].DataBoundItem != null)
            {
                var nestDetRow = this.dgvPart.SelectedRow[0].DataBoundItem as NormeLin.Plm.Nestdet.Nestdet_Row;

                if (nestDetRow != null)
                {
                    try
                    {
                        Log.WriteLog(LogEventType.ActionUser, ThisMethODNAME._09768257(21376), string.Empty, string.Empty);

                        // The directory is quoted before Process.Start so paths containing spaces
                        // open as one argument; any failure is shown instead of thrown.
                        Process.Start(Path.GetDirectoryName(this.drafterPartCreator.GetIniFilePath(nestDetRow)).DoubleQuotes());
                    }
                    catch (Exception exc)
                    {
                        ElnoRa.MessageBox.Show(exc);
                    }
                }
            }
        }

        /// <summary>
        /// Same as the ini folder action but opens the folder of the part's dpr file, again only
        /// for a single selected bound row.
        /// </summary>
        private void gDrdDetailEdit_Click(object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.ActionUser, ThisMethODNAME._09768257(21700), string.Empty, string.Empty);

            if (this.dgvPart.SelectedRow.Count == 1 && this.dgvPart.SelectedRow[0].DataBoundItem != null)
            {
                var nestDetRow = this.dgvPart.SelectedRow[0].DataBoundItem as NormeLin.Plm.Nestdet.Nestdet_Row;

                if (nestDetRow != null)
                {
                    try
                    {
                        Log.WriteLog(LogEventType.ActionUser, ThisMethODNAME._09768257(21725), string.Empty, string.Empty);

                        Process.Start(Path.GetDirectoryName(this.drafterPartCreator.GetDprFilePath(nestDetRow)).DoubleQuotes());
                    }
                    catch (Exception exc)
                    {
                        ElnoRa.MessageBox.Show(exc);
                    }
                }
            }
        }
    }
}
