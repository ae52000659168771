/*
 * Builds tube nesting from the part grid: unlocked rows with quantity still to nest are grouped as
 * piece ids per qualifying workstation, turned into material data, checked for amperage, and then
 * imported as tubes through a progress form before the manager saves. When a material has several
 * amperage candidates, a dialog lets the user pick values or exclude materials; otherwise defaults
 * are taken from the check results. The other methods clear nest results for rows deleted from
 * nestdetTable, reading their original NED_ID, and set whether the tool-path and part-drafter
 * buttons can be used. Only the V100 Actcut version takes the tube and laser paths.
 */
#region

using DevComponents.DotNetBar;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.NestdetFile;
using NormeLin.Plm.Nestdet;
using Jalvavel.Forms.Plm.Nesting.Tube;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.Tube;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;

#endregion

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormLinearNestingManager : FormNestingManager<FormLinearNesting>
    {
        /// <summary>
        /// Ends with a warning message when no row qualifies. For any Actcut version other than
        /// V100 the switch has no case and nothing happens.
        /// </summary>
        protected override void DoNestingTube()
        {
            Log.WriteLog(LogEventType.Info, 
				"FormLinearNestingManager.DoNestingTube"); 
            // Maps each workstation id to the piece ids to nest on it. The HashSet makes two rows
            // with the same PCE_ID on one workstation count once.
            var bradavanWsLines = new Dictionary<int, HashSet<int>>();
            for (var im = 0; im < dgvPart.Rows.Count; im++)
            {
                // Placeholder value; it is reassigned once the row is known to be a Nestdet_Row.
                var wsIdAndPceId = new {wsId = 0};
                var nestdet = dgvPart.Rows[im].DataBoundItem as Nestdet_Row;
                // Rows not bound to a Nestdet_Row, and rows with NED_LOCK equal to 1, are skipped.
                if ((nestdet == null) ||
                    nestdet.NED_LOCK.ToInt32(0) == 1)
                    continue;

                wsIdAndPceId = new
                {
                    wsId = nestdet.WS_ID.ToInt32(0)
                };

                // Quantity still to nest, for example NED_QTY 5 and QTY_USE 3 gives 2. Only the
                // sign matters here: 0 or less skips the row, and the count itself is not passed
                // on.
                var remaining = nestdet.NED_QTY.ToInt32(0) -
                                nestdet.QTY_USE.ToInt32(0);
                if (remaining <= 0) continue;
                // A workstation qualifies when _wsParamTableCopy has an MPR_TP row for it, or when _tubeEditStates maps it
                // to true. Rows on any other workstation are left out of nesting.
                if ((_wsParamTableCopy == null ||
                     !_wsParamTableCopy.Any(dr =>
                         dr.WS_ID.ToInt32(0) == wsIdAndPceId.wsId &&
                         dr.MPR_TP == MprManagementEnum.MPR_TP)) &&
                    !(_tubeEditStates != null &&
                      _tubeEditStates.TryGetValue(wsIdAndPceId.wsId, out var mprAmperage) &&
                      mprAmperage))
                    continue;
                // The set is created the first time a workstation is seen.
                if (!bradavanWsLines.ContainsKey(wsIdAndPceId.wsId))
                    bradavanWsLines.Add(wsIdAndPceId.wsId, new HashSet<int>());
                bradavanWsLines[wsIdAndPceId.wsId].Add(nestdet.PCE_ID.ToInt32(0));
            }

            if (bradavanWsLines.Count > 0)
            {
                try
                {
                    switch (ActcutManager.DetectedVersion)
                    {
                        case ActcutVersion.V100:
                            var matData = Generate3DwebPlates(bradavanWsLines, false);
                            if (matData == null || matData.Count == 0)
                            {
                                Log.WriteLog(LogEventType.Warning, 
									"Interrompu pour une raison inconnue...", "FormLinearNestingManager.DoNestingTube");
								MessageBox.Show($"{Traduction.TradWord(395046)}: {Traduction.TradWord(395008)}", 
									Traduction.TradWord(395033), SP_Message_Image.Warning);
                            }
                            else
                            {
                                var tubeCreator = new SolrozoTubeCreator();
                                // The first run on tubeCreator only checks amperage. Its result
                                // maps each material to its list of amperage candidates.
                                var runTubeCreatorArgs =
                                    new SolrozoTubeCreatorRunArgs(
                                        SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand.AmperageCheck)
                                    {MaterialDataList = matData};
                                var tubeCreatorResult = tubeCreator.Run(runTubeCreatorArgs);

                                // Stops when some material has candidates and the selection was
                                // cancelled or left no material. If every candidate list is empty,
                                // the selection step and its default filling are skipped. matData
                                // is passed by ref because the selection may replace it with a
                                // filtered list.
                                if (tubeCreatorResult?.MaterialDataAmperageCheck is
                                    {
                                    } matDataWuthAmperageCheck &&
                                    matDataWuthAmperageCheck.Any(chk => chk.Value.Count > 0) &&
                                    (!MessageNoAmperageSelection(ref matData, tubeCreatorResult) ||
                                     matData == null || matData.Count == 0))
                                    return;

                                // The second run, on the same tubeCreator, imports the tubes
                                // inside a progress form. A null result skips adding operations,
                                // the focus change and the save.
                                using (var process = new FormProcess(tubeCreator,
                                           logMode: true))
                                {
                                    var alndtComputerArgs =
                                        new SolrozoTubeCreatorRunArgs(SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand.ImportTubes)
                                            {MaterialDataList = matData};
                                    process.LogEnabled = true;
                                    process.WorkerSupportsCancellation = false;
                                    var alndtCreatorResult = (SolrozoTubeCreatorResult)process.RunWorkerAsync(alndtComputerArgs);

                                    if (alndtCreatorResult != null)
                                    {
                                        // Pairs the imported materials with the amperage-check map
                                        // from the first run.
                                        AddTubeOperation(alndtCreatorResult.MaterialDataList,
                                            tubeCreatorResult.MaterialDataAmperageCheck);
                                        ShowDockContainerItem(config_TreeViewImbricationControlDockPanel).Focus();
                                        base.Action_Save();
                                    }
                                }
                            }

                            break;
                    }
                }
                catch (OperationCanceledException ex)
                {
                    // A cancellation is only logged. Any other exception is shown to the user.
                    Log.WriteLog(ex, "Action annulée par l'utilisateur", "", false);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex);
                }
            }
            else
            {
                Log.WriteLog(LogEventType.Warning, 
					"Interrompu pour une raison inconnue...", "FormLinearNestingManager.DoNestingTube");
				MessageBox.Show($"{Traduction.TradWord(395046)}: {Traduction.TradWord(395008)}",
					Traduction.TradWord(395033), SP_Message_Image.Warning);
            }
        }

        /// <summary>
        /// Returns false when the dialog is cancelled or when the exclusions empty the list; the
        /// caller then stops. The dialog opens only when some material has more than one candidate.
        /// </summary>
        private static bool MessageNoAmperageSelection(ref List<MaterialData> matData,
            SolrozoTubeCreatorResult tubeCreatorResult)
        {
            var mprAmpCheck = true;
            // With at most one candidate per material no dialog is shown. The loop at the end then
            // assigns that candidate to any material still at -1.
            if (tubeCreatorResult.MaterialDataAmperageCheck.Any(chk => chk.Value.Count > 1))
            {
                var formTubeNestingAmperageCheck =
                    new FormTubeNestingAmperageManager(tubeCreatorResult.MaterialDataAmperageCheck,
                        tubeCreatorResult.MaterialDataList);
                formTubeNestingAmperageCheck.Load();
                var dialogResult = formTubeNestingAmperageCheck.ShowDialog();
                if (dialogResult == DialogResult.Cancel)
                    return false;
                // The chosen values are applied only on OK with a non-empty selection. Any other
                // result that is not Cancel still applies the exclusions below.
                if (dialogResult == DialogResult.OK &&
                    formTubeNestingAmperageCheck.SelectedAmperageIds is
                        {
                        } selMatAmpDico &&
                    selMatAmpDico.Count > 0)
                    foreach (var pair in formTubeNestingAmperageCheck.SelectedAmperageIds)
                    {
                        var selectedAmperage = pair;
                        // A material is matched by MaterialId. Only the first material with that
                        // id receives the chosen amperage.
                        var mData = matData.FirstOrDefault(d => d.MaterialId == selectedAmperage.Key.MaterialId);
                        mData.Amperage = selectedAmperage.Value;
                    }

                // Removes the materials the user excluded; Except also drops duplicate entries.
                // For example, three materials with one excluded leaves two.
                matData = matData.Except(formTubeNestingAmperageCheck.ExcludedMaterialGroups).ToList();
                if (matData.Count == 0)
                {
                    Log.WriteLog(LogEventType.Warning,
                        "Attention! La génération des Netui ne fut pas effectuée pour les raisons suivantes :",
                        " pas de document d'activité trouvés avec les configurations sélectionnés.");
					MessageBox.Show(
						Traduction.TradWord(394846) + ": " +
                        Traduction.TradWord("la génération ne fut pas effectuée pour les raisons suivante:" +
                                            "," +
                                            "pas de document d'activité trouvés avec les configurations" +
                                            " sélectionnés."), 
						Traduction.TradWord(394902), SP_Message_Image.Warning);
                    // Makes the caller return without importing.
                    mprAmpCheck = false; // Pas accompli.
                }
            }

            // Runs even when the dialog was skipped: a material still at -1 takes the first
            // candidate of its check list; one with an empty list stays at -1.
            foreach (var pair in tubeCreatorResult.MaterialDataAmperageCheck)
            {
                var selectedAmperage = pair;
                // Matches on the check key itself, not on MaterialId. Materials removed by the
                // exclusion are not found and are skipped.
                var mData = matData.FirstOrDefault(d => d == selectedAmperage.Key);
                if (mData != null && mData.Amperage == -1 && selectedAmperage.Value.Count > 0)
                    mData.Amperage = selectedAmperage.Value[0].Item1;
            }

            return mprAmpCheck;
        }

        /// <summary>
        /// The tool-path button is offered only when a laser is present.
        /// </summary>
        protected override bool ToolPathButtonVisible()
        {
            return HasLaser();
        }

        /// <summary>
        /// Acts only for V100. Deleted rows' values are read from their Original version, because
        /// the current version of a deleted row has no values to read.
        /// </summary>
        private void DoNestingSubLaserCommon()
        {
			Log.WriteLog(LogEventType.Info, 
				"FormLinearNestingManager.DoNestingSubLaserCommon");
            DataRow[] deletedRows = null;

            switch (ActcutManager.DetectedVersion)
            {
                case ActcutVersion.V100:
                    deletedRows =
                        nestdetTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);
                    break;
                default:
                    return;
            }

            // Nothing is deleted when no row was removed from nestdetTable.
            if (deletedRows.Length == 0)
                return;
            
            var nestResultParams = new
                               {nestdetIds = new List<int>()};
            for (int im = 0, qm = deletedRows.Length; im < qm; im++)
            {
                var nestdetRow = deletedRows[im];
                nestResultParams.nestdetIds
                   .Add(Convert.ToInt32(nestdetRow[NormeLin.Plm.Nestdet.Nestdet.NED_ID,
                       DataRowVersion.Original]));
            }

            if (nestResultParams.nestdetIds.Count <= 0)
                return;
            DeleteNestResult(nestResultParams.nestdetIds);
            // The matching file rows are gathered into a list before any of them is marked
            // deleted.
            var nestFileRows = nestdetFileTable.Where(row => nestResultParams.nestdetIds
                    .Contains(row.NED_ID.ToInt32())).ToList();
            nestFileRows.ForEach(row => row.DataRow.Delete());
        }

        /// <summary>
        /// For V100 the PGM list goes to DoTroughPath; other versions do nothing.
        /// </summary>
        private protected void DoNestingLaserVersion21(List<string> bradavanPGM)
        {
            switch (ActcutManager.DetectedVersion)
            {
                case ActcutVersion.V100:
                    Log.WriteLog(LogEventType.Info, "FormLinearNestingManager.DoNestingLaserVersion21");
                    DoTroughPath(bradavanPGM);
                    break;
            }
        }

        /// <summary>
        /// Same collection of deleted NED_IDs as the common variant, but with no version check, and
        /// the file rows in nestdetFileTable are left untouched.
        /// </summary>
        private protected void DoNestingSubLaserVersion21()
        {
            Log.WriteLog(LogEventType.Info, "FormLinearNestingManager.DoNestingSubLaserVersion21");
            DataRow[] deletedRows =
                nestdetTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);

            if (deletedRows.Length != 0)
            {
                var bradavanNestdetIds = new List<int>();
                for (int im = 0, qm = deletedRows.Length; im < qm; im++)
                {
                    var nestdetRow = deletedRows[im];
                    bradavanNestdetIds
                       .Add(Convert.ToInt32(nestdetRow[NormeLin.Plm.Nestdet.Nestdet.NED_ID,
                           DataRowVersion.Original]));
                }

                if (bradavanNestdetIds.Count > 0)
                    DeleteNestResult(bradavanNestdetIds);
            }

            Log.WriteLog(LogEventType.Info, "FormLinearNestingManager.DoNestingSubLaserVersion21 end");
        }

        #region Select

        /// <summary>
        /// After the base handling, the drafter button is adjusted only when exactly one row is
        /// given and the form is editable.
        /// </summary>
        protected override void OnCmbPartPopupOpen(List<Nestdet_Row> bradavanNestdet)
        {
            base.OnCmbPartPopupOpen(bradavanNestdet);
            if (bradavanNestdet != null &&
                bradavanNestdet.Count == 1 &&
                (!isReadOnly))
            {
                // Reads the last selected grid row rather than the row in the list passed in.
                var selectedRow = dgvPart.SelectedRow[dgvPart.SelectedRow.Count - 1].DataBoundItem as Nestdet_Row;
                if (selectedRow == null)
                    base.Form.btnPartDrafter.Enabled = false;
                else if (base.Form.btnPartDrafter.Visible)
                    base.Form.btnPartDrafter.Enabled = AreThereAnyActcutFileForThisWorkstation(
                                                           selectedRow.WS_ID.ToInt32(0)) ||
                                                       selectedRow.PCE_3D_STATUS_EXPORT.ToInt32(0) == 1;
            }
        }

        #endregion Select
    }
}
