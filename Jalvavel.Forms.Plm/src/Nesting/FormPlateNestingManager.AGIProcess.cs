/*
 * Transfers plate bars marked for recalculation to their destination workstations, regenerates
 * part files through a drafter process, and manages the preview panel and the nester buttons.
 * AGIProcess reloads the nester materials for each marked plate, builds a transfer description
 * from the source and destination workstations and passes it to UpdateWsAgi, gathering any
 * returned messages into one warning. While that loop runs, the agiTransferRunning flag makes
 * Generate return early unless the form is closing. Drafter builds a DrafterPartCreator and sends
 * its Aborted event to Nester_NesterCancel. Generate runs the drafterPartCreator field in a
 * FormProcess, saves changed workstation parts and reloads the editor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.Ws;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.Met;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        private void AGIProcess()
        {
            // Only rows whose BAR_NEED_RECALC is 4 are taken, and they are sorted by BAR_GUID so
            // plates are handled in a fixed order.
            List<OptimizeCuttingViewRow> ocViewRows = optimizeCuttingViewTable.Where(optimizeCuttingViewRow => optimizeCuttingViewRow.BAR_NEED_RECALC.ToInt32(0) == 4).OrderBy(bar => bar.BAR_GUID).ToList();
            // Collects one warning text per plate, so that identical texts appear only once in the
            // final message box.
            HashSet<string> setMessage = new HashSet<string>();
            try
            {
            foreach (OptimizeCuttingViewRow row in ocViewRows)
            {
                // Material data is rebuilt and reloaded into the nester for every plate. agiTransferRunning
                // stays true while a transfer is in progress and is cleared after AgiGenerate, so
                // Generate skips its work during this time unless closeForm is set.
                List<MaterialData> listMaterial = NestingExtensions.GetMaterialData(nestdetTable, nestingRow.NES_BON.ToInt32(0), WspgTable, bradavanMaterialEquality, null);
                agiTransferRunning = true;
                LoadNesterMaterials(listMaterial);

                // The row is checked again after the materials are reloaded; any row that does not
                // match is skipped before a transfer is built.
                if (row.BAR_NEED_RECALC.ToInt32(0) != 4)
                    continue;

                //Find the destination WorkStation of the plate BAR
                Ws_Row _wsDest = workStationTable.FirstOrDefault(ws => ws.WS_ID.ToInt32(0) == row.WS_ID.ToInt32(0));
                // A plate with no matching destination workstation is skipped without a message.
                if (_wsDest == null)
                    continue;

                // The cast gives null if the row is not an OptimizeCutting. The plate also needs
                // at least one child row, because the source workstation is read from the first
                // child's nestdet row.
                OptimizeCutting barRow = row as OptimizeCutting;
                if (barRow != null && barRow.ChildRows.FirstOrDefault() != null)
                {
                    //Check WorkStation on plate BAR
                    int _wsIdSrc = ((Nestdet_Base_Row)barRow.ChildRows.FirstOrDefault().NestDetRow).WS_ID.ToInt32(0);
                    Ws_Row _wsRow = workStationTable.FirstOrDefault(item => item.WS_ID.ToInt32(0) == _wsIdSrc);
                    if (_wsRow == null)
                    {
                        // A plate whose source workstation is not in workStationTable is skipped.
                        continue;
                    }

                    //Get default material for plate WorkStation
                    MaterialData material = listMaterial.FirstOrDefault(mat => mat.MaterialCodeId == row.BAR_MAC_ID.ToInt32(0));
                    // The plate material has to be among the materials just loaded; otherwise the
                    // plate is skipped.
                    if (material == null)
                        continue;

                    // The default material for the destination workstation is looked up from the
                    // first nestdet row of the same BAR_ID. When it equals the current code, the
                    // else branch stores that same code, so both branches leave NextMaterialCodeId
                    // equal to nextMaterial.
                    int nextMaterial = Nestdet_Factory.GetDefaultMaterialForWS(nestdetTable.FirstOrDefault(det => det.BAR_ID.ToInt32(0) == barRow.NestBarRow.BAR_ID.ToInt32(0)), _wsDest.WS_ID.ToInt32(0), 0);
                    if (material.MaterialCodeId != nextMaterial)
                        material.NextMaterialCodeId = nextMaterial;
                    else
                        material.NextMaterialCodeId = material.MaterialCodeId;

                    Dictionary<string, string> dicOCs = new Dictionary<string, string>();
                    // Each transfer carries just this one plate, keyed by its GUID text and mapped
                    // to its plate root name.
                    dicOCs.Add(barRow.BAR_GUID.ToString(), barRow.GetPlateRootName());

                    // Builds the display name as destination / thickness / code, with " / name"
                    // added only when MaterialName is not null. For example, destination "W1",
                    // thickness 8 and code "C1" with no name give "W1 / 8 / C1".
                    string strMdname = string.Format("{0} / {1} / {2}{3}", _wsDest.WS_NAM.ToString(), material.Thickness, material.MaterialCode,
                        material.MaterialName == null ? string.Empty : string.Concat(" / ", material.MaterialName));

                    AgiTransfer agiTransfer = new AgiTransfer(material.GetBarPrefix(), strMdname, _wsRow.WS_ID.ToInt32(0), _wsRow.WS_NAM.ToString(),
                        _wsDest.WS_ID.ToInt32(0), _wsDest.WS_NAM.ToString(), dicOCs);

                    // The source and destination values are read back from the AgiTransfer object
                    // instead of being passed in directly.
                    List<string> generationMessages = UpdateWsAgi(agiTransfer.SrcWsId, agiTransfer.SrcWsName, agiTransfer.DstWsId, agiTransfer.DstWsName,
                        agiTransfer.ListPlateId, false, listMaterial, -1);
                    // This reset only runs on the path that reaches the transfer. The finally
                    // block below clears the flag for plates skipped by continue and when an
                    // exception is thrown.
                    agiTransferRunning = false;

                    if (generationMessages != null && generationMessages.Count > 0)
                    {
                        // The "MdName = ..." header is followed by a line break and then the
                        // generation messages. The set removes
                        // duplicate texts, but it does not keep the order in which they were
                        // added.
                        var strMessage = string.Format("{0} = {1}", Traduction.TradWord("MdName"), agiTransfer.MDName);
                        strMessage += Environment.NewLine + string.Join(Environment.NewLine, generationMessages);
                        if (!setMessage.Contains(strMessage))
                        {
                            setMessage.Add(strMessage);
                        }
                    }
                }
            }
            }
            finally
            {
                agiTransferRunning = false;
            }

            //Show warning message
            if (setMessage.Count > 0)
            {
                // All collected warnings are shown together in one dialog after the loop. The
                // title is the form title followed by the translated word for "Warning".
                MessageBox.Show(string.Join(Environment.NewLine, setMessage), string.Concat(Form.Titre, " - ", Traduction.TradWord("Warning")), SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK);
            }
        }

        private void Nester_NesterCancel(object sender, AbortedEventArgs e)
        {
            // An ActcutNotFoundException first disables the nester buttons through UnlockButtons.
            // Every abort, whatever its exception, is then shown to the user.
            if (e.Exception is ActcutNotFoundException)
                UnlockButtons();

            MessageBox.Show(e.Exception);
        }

        private DrafterPartCreator Drafter(bool bRecalculate = false)
        {
            // Stays null when nestdetTable is null or when construction throws, so callers must
            // handle a null return.
            DrafterPartCreator _drafterPartCreator = null;
            try
            {
                if (nestdetTable != null)
                {
                    // When nestItemTable is null, the creator gets an empty list of NED_ID values.
                    List<int> lstnedTable = new List<int>();
                    if (nestItemTable != null)
                    {
                        lstnedTable = nestItemTable.Select(item => item.NED_ID.ToInt32(0)).ToList();
                    }

                    // The last argument is true only when the nesting row is newly added and not
                    // yet saved.
                    _drafterPartCreator = new DrafterPartCreator(nestingRow.MEF_ID.ToInt32(0), nestingRow.NES_ID.ToInt32(0),
                        lstnedTable, nestdetTable, nestwspartTable,fabjobTable.FirstOrDefault(),bRecalculate, nestingRow.State == DataRowState.Added);

                    _drafterPartCreator.Started += new StartedEventHandler(_Drafter_Started);

                    _drafterPartCreator.ProgressChanged += new ProgressChangedEventHandler(_Drafter_ProgressChanged);

                    // Aborts are routed to the same handler used for nester cancellation.
                    _drafterPartCreator.Aborted += new AbortedEventHandler(Nester_NesterCancel);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
            return _drafterPartCreator;
        }

        private void RunAgiGeneration(List<MaterialData> materials, List<int> plateIds, bool bRegenerate, PlateParameter plateParameter = null)
        {
            if (agiFiManager != null)
            {
                // The offcut table, and in some cases the stock table, are attached to
                // agiFiManager only for the duration of this GenerateAgi call.
                agiFiManager.PlateOffcutTable = plateOffcutTable;

                Fabjob_Row fabjob = fabjobTable.FirstOrDefault();
                // The stock table is attached when no fabjob row exists or when the fabjob is not
                // of PNI origin.
                if (fabjob == null || !fabjob.IsPniOrigin())
                {
                    agiFiManager.NeststkTable = nestDorrevikTable;
                }

                agiFiManager.GenerateAgi(materials, plateIds, bRegenerate, plateParameter);

                agiFiManager.PlateOffcutTable = null;
                // Cleared even when it was not set above, so no table reference carries over to
                // the next call.
                agiFiManager.NeststkTable = null;
            }
        }

        /// <summary>
        /// Generate File from PLE ,Nesting and Update Part Tables
        /// </summary>
        private void Generate(string[] nestdetUids, FileCreationMode _mode, bool update_plate_nesting = false, bool bMustLoad = false, bool closeForm = false)
        {
            // While an AGI transfer is running (agiTransferRunning), generation is skipped unless the form is
            // closing.
            if (agiTransferRunning && closeForm == false)
                return;

            try
            {
                // Without a drafterPartCreator nothing runs, but the finally block still runs
                // LoadPartTools when bMustLoad is true.
                if (drafterPartCreator != null)
                {
                    PreviewDeactivate();

                    if (update_plate_nesting)
                    {
                        // Binding is suspended around the drafter run and re-enabled both here and
                        // in finally, so an exception cannot leave it suspended.
                        base.SuspendBindingNormeLinBase = true;
                    }
                    drafterPartCreator.Mode = _mode;
                    drafterPartCreator.NestdetUids = nestdetUids;
                    // Every run overwrites existing output files.
                    drafterPartCreator.Overwrite = true;

                    using (var procForm = new FormProcess(drafterPartCreator, false, false, false, false))
                    {
                        procForm.TradStatusText = false;
                        procForm.RunWorkerAsync();
                    }

                    // Workstation parts are saved only for a nesting that already has an NES_ID,
                    // and only when the table reports changes.
                    if (nestingRow.NES_ID.ToInt32(0) != 0)
                    {
                        if (nestwspartTable != null)
                        {
                            if (nestwspartTable.IsUpdate(true))
                                SpDatabase.Save();
                        }
                    }

                    if (update_plate_nesting)
                    {
                        base.SuspendBindingNormeLinBase = false;
                    }

                    LoadNestingEditor(update_plate_nesting);

                    RefreshPreviewPanel();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
            finally
            {
                if (update_plate_nesting)
                {
                    base.SuspendBindingNormeLinBase = false;
                }

                if (drafterPartCreator != null)
                {
                    // The clamp report for the requested nestdet UIDs is shown even when the run
                    // threw an exception.
                    ShowClampReport(drafterPartCreator.GetPartListGenerated(nestdetUids));
                }

                if (bMustLoad)
                    LoadPartTools();
            }
        }

        private List<MaterialData> GetMaterialData()
        {
            // Reads the MaterialData stored in the Tag of each button under the nester button.
            // Because "as" gives null for a Tag of any other type, the list can contain null
            // entries.
            return (from i in Form.btnNester.SubItems.OfType<DevComponents.DotNetBar.ButtonItem>() let btn = i select btn.Tag as MaterialData).ToList();
        }

        private void RefreshPreviewPanel()
        {
            if (previewControlDockPanel != null && previewControlDockPanel.Visible)
            {
                UpdatePreviewPanel();
            }
        }

        private void PreviewDeactivate()
        {
            // The preview is deactivated only while its dock panel exists and is visible, matching
            // the condition used by RefreshPreviewPanel.
            if (previewControlDockPanel != null && previewControlDockPanel.Visible) preview.Deactivate();
        }

        private void UnlockButtons()
        {
            // Despite the method name, this sets isCreatePLateNestActivated and disables every nester-related button.
            isCreatePLateNestActivated = true;
            Form.btnNester.Enabled = false;
            Form.btnPathFinder.Enabled = false;
            Form.btnDocViewer.Enabled = false;
            Form.btnUpdateReport.Enabled = false;
            Form.btnAuto.Enabled = false;
            Form.btnNestingDrafter.Enabled = false;
            Form.btnRegenerateDpr.Enabled = false;
            Form.btnPartDrafter.Enabled = false;
        }
    }
}
