/*
 * Exports the workshop sheets of the given tube bars through a process form running the tube
 * creator, then works only with the bar list the creator hands back. For those bars, grid rows
 * that are not plates and are still at the PPC stage move to the DocViewer stage, and each sheet
 * file found under the tube workshop sheet folder is opened. It also sets the visibility and
 * enabled state of the offcut and edit buttons, and matches a workshop sheet row against the bar
 * shown in the current preview panel.
 */
#region using

using Microsoft.SqlServer.Server;
using Microsoft.VisualBasic;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin;
using NormeLin.Base.Material_Cod;
using NormeLin.Plm;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestdetFile;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Part;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Nesting;
using Jalvavel.Processes.Plm.Tube;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormLinearNestingManager : FormNestingManager<FormLinearNesting>
    {


        /// <summary>
        /// The document viewer of the tubes (DoDocViewerTube, which saves afterwards): the tube application exports the given
        /// bars' workshop sheets (the tube creator's ExportWorkshopSheet, which hands back the bars it exported) and
        /// DisplayTubeSheet marks and opens them.
        /// </summary>
        private void ShowDocViewerTube(List<string> barGuidList)
        {
            // Stays null when the run returns nothing or throws, and then no sheet is displayed.
            Jalvavel.Processes.Plm.Tube.SolrozoTubeCreatorResult? _result = null;
            try
            {
                // Cancellation is turned off so the export cannot be stopped partway, and the
                // using declaration disposes the form when the method leaves.
                using var _frm = new FormProcess(new Jalvavel.Processes.Plm.Tube.SolrozoTubeCreator(), false, true, false, false)
                {
                    WorkerSupportsCancellation = false,
                    LogEnabled = true
                };
                var _args = new Jalvavel.Processes.Plm.Tube.SolrozoTubeCreatorRunArgs(Jalvavel.Processes.Plm.Tube.SolrozoTubeCreatorRunArgs.SolrozoTubeCreatorCommand.ExportWorkshopSheet)
                {
                    BarGuidList = barGuidList
                };
                // A non-null result of another type makes this cast throw, and the catch below
                // logs it.
                _result = (SolrozoTubeCreatorResult)_frm.RunWorkerAsync(_args);
                if (_result != null)
                {
                    // Passes on the list handed back by the creator rather than the requested one,
                    // so only bars it returned are staged and opened.
                    DisplayTubeSheet(_result.BarGuidList);
                }
            }

            catch (Exception _ex)
            {
                // Errors from both the export and the display are logged here and not rethrown.
                Log.WriteLog(_ex, aps.aicm(457812));
            }
        }

        private void DisplayTubeSheet(List<string> barGuidList)
        {
            // A null or empty list leaves the grid and files untouched.
            if (barGuidList != null && barGuidList.Count > 0)
            {
                foreach (var row in dgvOptimizeCutting.Rows)
                {
                    if (((DataGridViewRow?)row)?.DataBoundItem is NormeLin.Plm.OptimizeCuttingView.OptimizeCutting oc)
                    {
                        // Comparing with != true also lets through rows with no profile row, so
                        // only rows known to be plates are skipped.
                        if (oc.ProfileRow?.PRF_CAT.ToProfileCategory().IsPlate() != true)
                        {
                            // A row without a bar or bar GUID gives null here and is skipped.
                            var barGuid = oc.NestBarRow?.BAR_GUID?.ToString();
                            if (!string.IsNullOrEmpty(barGuid))
                            {
                                // Only bars still pending export (their program made: PPC) move to
                                // exported (DocViewer), the stages of this version that follow the path
                                // finder (chosen); an unparsable stage reads as Unknown, so such bars
                                // and bars in any other stage keep their stage.
                                if (barGuidList.Any(i => i == barGuid) && oc.NestBarRow.BAR_STAGE.ToEnumType(Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.Unknown) == Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.PPC)
                                {
                                    oc.NestBarRow.BAR_STAGE = ((int)Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.DocViewer);
                                }
                            }
                        }
                    }
                }

                // Open sheet.
                var filePath = Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetTubeWorkshopSheetPath();
                // Files are opened for every returned GUID, whatever its bar's stage was. A GUID
                // with no matching file is skipped without notice.
                foreach (var item in barGuidList)
                {
                    var file = Path.Combine(filePath, item);
                    if (File.Exists(file))
                    {
                        // Each existing file starts its own process, with its path placed between
                        // two copies of the same string.
                        Process.Start(aps.aicm(457869), $"{aps.aicm(456725)}{file}{aps.aicm(456725)}");
                    }
                }
            }
        }

        private void ManageScrapManagementVisibility()
        {
            // Both offcut buttons follow the one scrap management parameter.
            Form.btnImportOffcuts.Visible = Param.NstScrapOptionsManagement;
            Form.btnLinearOffcutsManager.Visible = Param.NstScrapOptionsManagement;

            if (selectedOptimizeCutting != null)
            {
                // With a selection, editing is enabled only if the form is not read-only, the
                // nesting is not cut to length, and the tool path button is hidden. For example,
                // writable, not cut to length, but tool path button visible gives disabled.
                form.btnEditCurrentNesting.Enabled = !isReadOnly && !selectedOptimizeCutting.IsCutToLength ? !ToolPathButtonVisible() : false;
            }
            else
            {
                form.btnEditCurrentNesting.Enabled = !isReadOnly;
            }
        }

        private bool IsCurrentNestWorkShopSheet(NormeLin.Plm.WSPARAM.WSPARAM_Row row)
        {
            // currentNestingPreviewPanel and its NestingBarRow are dereferenced without null
            // checks, so they must be set before this is called.
            return row.WS_ID.ToInt32(0) == currentNestingPreviewPanel.NestingBarRow.NestBarRow.WS_ID.ToInt32(0);
        }
    }
}
