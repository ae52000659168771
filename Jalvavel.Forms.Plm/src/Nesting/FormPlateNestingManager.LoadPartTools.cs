/*
 * Drives the plate nesting manager's part-tool tree and its stock preview panel. When the selected
 * stock row is an offcut type, a worker thread finds the matching plate offcut and passes its
 * graphics back to the preview on the preview's own thread; other stock types use the base
 * preview. Two helpers log timed start and end entries around a cleaner run and a save, each pair
 * sharing one GUID. The remaining members hand off to base or form actions, and a nested class
 * holds read-only data about a failure between a source and a destination workstation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nestdet_Ws_Tool;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Plate_Offcut;
using Jalvavel.Forms.Plm.Ship;
using Jalvavel.Graphics;
using Jalvavel.Processes.Plm.Met;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Single;
using ElnoRa.Data;
using Variables = ValvoNia.Base.Variables;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        protected override void LoadPartTools()
        {
            // The tree reloads only when it exists and is visible, a detail row is selected, that
            // row's NED_ERR converts to 0 and it has a workstation id; otherwise the tree keeps
            // its current content.
            if (tvTools != null && tvTools.Visible && selectedNesdetRow != null && selectedNesdetRow.NED_ERR.ToInt32(0) == 0 && !selectedNesdetRow.WS_ID.IsNullOrDbNull())
            {
                // The wait animation is on only while the tree loads, and afterwards the tree is
                // left disabled, so the user can view the tools but not edit them.
                tvTools.EnableWaitAnim = true;
                LoadPartToolsTree();
                tvTools.EnableWaitAnim = false;
                tvTools.Enabled = false;
            }
        }

        protected override void UpdateStockPreviewPanel()
        {
            // A hidden preview dock item, or no selected stock row, deactivates the preview
            // instead of drawing into it.
            if (previewControlDockPanel.DockItem.Visible)
            {
                if (selectedNeststkRow != null)
                {
                    try
                    {
                        Log.WriteLog(LogEventType.Debug, "INIZIO SetNeststkRemainPreviewGraphics");
                        if (!String.IsNullOrEmpty(selectedNeststkRow.NST_GUID.ToString()))
                        {
                            // Only offcut stock types take the thread path; a blank GUID or any
                            // other type falls through to the base preview.
                            if (Neststk_Factory.GetOffcutTypes().Contains(selectedNeststkRow.NST_TYP.ToEnumType<StockType>()))
                            {
                                // The thread uses the parameterized start, so the row passed below
                                // is the one selected now, and later selection changes do not
                                // redirect this thread.
                                Thread setRemainThread = new Thread((ThreadSetNeststkRemainPreviewGraphics));
                                // The annotation manager is activated before the thread starts, so
                                // it is ready when the graphics arrive.
                                preview.Activate(ManagerType.Anotation, true);
                                setRemainThread.Start(selectedNeststkRow);
                                // Returning here keeps the base preview from drawing over the
                                // offcut graphics.
                                return;
                            }
                        }
                        base.UpdateStockPreviewPanel();
                    }
                    catch (Exception)
                    {
                        ;
                    }
                }
                else
                    preview.Deactivate();
            }
            else
            {
                preview.Deactivate();
            }
        }


        // methods

        protected void ThreadSetNeststkRemainPreviewGraphics(object neststk)
        {
            GraphicsObject gObject = null;

            try
            {
                Neststk_Row selectedNeststkRow = null;


                // Worker threads do not take on the UI culture, so the application culture is set
                // explicitly for any formatting done on this thread.
                Thread.CurrentThread.CurrentCulture = Variables.Culture;


                if (neststk == null)
                    return;

                // The as-cast turns any argument that is not a Neststk_Row into null, which ends
                // the method below.
                selectedNeststkRow = neststk as Neststk_Row;


                if (selectedNeststkRow == null ||
                    plateOffcutTable == null)
                    return;

                // An offcut matches when its stock id, Y position and quantity all equal the
                // selected row's, with ids and quantities compared after ToInt32(0); if several
                // match, only the first is used.
                var row = plateOffcutTable.Where(x => x.PLO_NST_ID.ToInt32(0) == selectedNeststkRow.NST_ID.ToInt32(0) &&
                                                      x.NST_YPOS == selectedNeststkRow.NST_YPOS &&
                                                      x.PLO_QTY.ToInt32(0) == selectedNeststkRow.NST_QTY.ToInt32(0))
                                          .FirstOrDefault();
                if (row == null)
                    return;

                gObject = row.Graphics;

                if (preview != null)
                {
                    // Invoke runs graphicsSetter on the thread that owns the preview and passes it
                    // the offcut graphics, because this method runs on a worker thread.
                    preview.Invoke(graphicsSetter, gObject);
                }
            }
            catch (Exception ex)
            {

            }
        }

        // methods

        private void HereSetGraphicsEnableFalse()
        {
            LoadPartTools();
        }

        private bool IsSelectedBarMaterial(MaterialData r)
        {
            // The cast requires selectedOptimizeCutting to be an OptimizeCuttingViewRow, or it
            // throws InvalidCastException; the material is compared with the bar GUID as a string.
            return r.Equals(((OptimizeCuttingViewRow)selectedOptimizeCutting).BAR_GUID.ToString());
        }

        private bool IsSelectedBarMaterialForNester(MaterialData r)
        {
            return r.Equals(((OptimizeCuttingViewRow)selectedOptimizeCutting).BAR_GUID.ToString());
        }
        private void CaricaRimanenze(object Sender, RunWorkerCompletedEventArgs e)
        {
            // Completion handler for a background worker; rebuilds the stock view table, passing
            // false.
            stockViewTable.BuildTable(false);
        }
        private void RestoreBackupFiles()
        {
            agiFiManager.RestoreAllBackupFiles();
        }

        private void RunPlateNestingCleaner(object obj)
        {

            Stopwatch watch = default;

            // One GUID tags both the start and end log entries, so the two lines of a single run
            // can be paired in the log.
            var eventID = System.Guid.NewGuid();

            Log.WriteLog(LogEventType.Information, String.Format("Start Launching Cleaner ASYNC. MefID: {0}. eventID: {1}", nestingRow.MEF_ID, eventID));
            watch = new Stopwatch();
            watch.Start();

            PlateNestingCleaner cleaner = null;
            // The argument must be a List<string>, or the cast throws; the using block disposes
            // the cleaner once Run returns.
            using (cleaner = new PlateNestingCleaner((List<string>)obj, false, false))
            {
                // Restricts the cleaner to the current nesting row's MEF_ID.
                cleaner.MefIdFilter = nestingRow.MEF_ID.ToInt32(0);
                cleaner.Run();
            }
            Log.WriteLog(LogEventType.Information, String.Format("End Launching Cleaner ASYNC. MefID: {0}. eventID: {1}. Elapsed {2} ms", nestingRow.MEF_ID, eventID, watch.Elapsed.TotalMilliseconds));
            watch.Stop();
        }

        private void DisableGraphics()
        {
            SetGraphicsEnableFalse();
        }

        private void SavePartAndLog()
        {
            Stopwatch watch = default;

            // The same GUID pairing as the cleaner run links this save's start and end entries.
            var eventID = System.Guid.NewGuid();

            Log.WriteLog(LogEventType.Information, String.Format("Start Save PART. eventID: {0}", eventID));

            watch = new Stopwatch();
            watch.Start();

            // The save runs through the base InvokeMethod wrapper, and the logged elapsed time
            // covers that whole call.
            base.InvokeMethod(new MethodInvoker(InvokeSave));

            Log.WriteLog(LogEventType.Information, String.Format("End Save PART. eventID: {0}. Elapsed {1} ms", eventID, watch.Elapsed.TotalMilliseconds));

            watch.Stop();
        }

        private void InvokeSave()
        {
            base.Action_Save();
        }

        private void NesterItem_Click(MaterialData r)
        {
            ((BaseItem)base.Form.btnNester).SubItems.Add(GetNesterButton(r));
        }
        private void InvokeSaveAfterLoad()
        {
            base.Action_Save();
        }

        private void OnWorkerTasksCompleted(Task[] obj)
        {
            // The queue is cleared first, so whichever branch runs next starts without it.
            waitingQueue = null;

            // While earlier work is still running, only the action bar is reset and no new
            // background task is started.
            if (StillProcessing())
            {
                ResetbarActionButtonBar();
                return;
            }

            //Avvia i worker
            StartBackgroundTask();
        }

        private bool IsSelectedNestdetTool(Nestdet_Ws_Tool_Row r)
        {
            // Matches a tool row to the selected detail row by NED_ID; selectedNesdetRow must be
            // set, or this throws.
            return r.NED_ID.ToInt32(0) == selectedNesdetRow.NED_ID.ToInt32(0);
        }

        private void ResumePartBinding()
        {
            Log.WriteLog(LogEventType.Debug, "Inizio SafeInvoke ThreadSetPartPreviewGraphicsAfterLoad");

            // Resuming happens only if binding is suspended, so calling this twice is harmless,
            // and the saved grid position is restored only when it is 0 or greater.
            if (bsPart.IsBindingSuspended)
            {
                bsPart.ResumeBinding();

                if (nesId_Select_GridView >= 0)
                {
                    bsPart.Position = nesId_Select_GridView;
                }
            }
        }

        private void CloseManagerBar()
        {
            base.CloseBarInBarManager();
        }

        private void ReadyForLoad()
        {
            // Status text is not translated during load, and each listed button is enabled exactly
            // when the manager is not read-only.
            base.Form.bgwfLoad.TradStatusText = false;
            ((BaseItem)this.form.btnRegenerateDpr).Enabled = !isReadOnly;
            ((BaseItem)this.form.btnOpenIniFolder).Enabled = !isReadOnly;

            ((BaseItem)base.Form.btnStandardGaps).Enabled = !isReadOnly;
            ((BaseItem)base.Form.btnAuto).Enabled = !isReadOnly;
            ((BaseItem)base.Form.btnDocViewer).Enabled = !isReadOnly;

            ((BaseItem)base.Form.btnNester).Enabled = !isReadOnly;
            ((BaseItem)base.Form.btnPathFinder).Enabled = !isReadOnly;
            ((BaseItem)base.Form.btnNestingDrafter).Enabled = !isReadOnly;
            ((BaseItem)this.form.btnOpenDprFolder).Enabled = !isReadOnly;
            ((BaseItem)this.form.btnPartDrafter).Enabled = !isReadOnly;

        }

        private void CloseManagerBarOnExit()
        {
            base.CloseBarInBarManager();
        }

        private void OnSaveTasksCompleted(Task[] obj)
        {
            DoFinalTasksAfterSave();
        }

        private void OnNestdetRowMatCodIdChanged(Nestdet_Row row)
        {
            OnNestdetMatCodIdChanged(row);
        }

        // Nested Types

        private class FailurePrecessor
        {
            // Fields

            private readonly string _PlatePrefix;
            /// <summary>
            /// Every field is readonly and is set once in the constructor, so an instance's values
            /// never change after construction.
            /// </summary>
            private readonly string _MDName;
            private readonly int _SrcWsId;
            private readonly string _SrcWsName;
            private readonly int _DstWsId;
            private readonly string _DstWsName;
            private readonly Dictionary<string, string> _ListPlateId;

            // [ Properties ]

            public string PlatePrefix
            {
                get { return _PlatePrefix; }
            }

            public string MDName
            {
                get { return _MDName; }
            }

            public int SrcWsId
            {
                get { return _SrcWsId; }
            }

            public string SrcWsName
            {
                get { return _SrcWsName; }
            }

            public int DstWsId
            {
                get { return _DstWsId; }
            }

            public string DstWsName
            {
                get { return _DstWsName; }
            }

            public Dictionary<string, string> ListPlateId
            {
                get { return _ListPlateId; }
            }

            // Constructors

            public FailurePrecessor(string platePrefix, string mdName, int srcWsId, string srcWsName, int dstWsId, string dstWsName, System.Collections.Generic.Dictionary<string, string> bradavanPlateId)
            {
                _PlatePrefix = platePrefix;
                _MDName = mdName;
                _SrcWsId = srcWsId;
                _SrcWsName = srcWsName;
                _DstWsId = dstWsId;
                _DstWsName = dstWsName;
                // The dictionary is stored by reference, so later changes the caller makes to it
                // are visible through ListPlateId.
                _ListPlateId = bradavanPlateId;
            }
        }
    }
}
