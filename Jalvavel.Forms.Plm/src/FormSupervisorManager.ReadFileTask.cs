/*
 * Loads a workstation's bench data in the background and manages parts of the supervisor form's
 * grid. ReadFileTask cancels a load that is still running, then starts a new task that runs
 * ReadTxtFile and calls ReadFileTaskCompleted when it ends. ManageMessages rebuilds one tab per
 * bench and fills wsBenchDatas, keyed by bench id, either from HmiHelper or from MelbevanApi; both
 * sources go through a GetWsBenchData overload. The grid handlers remove a workstation bookmark,
 * and a shared timer together with cellWithToolTip delays showing a cell's tooltip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsBench;
using Jalvavel.Hmi;
using Jalvavel.Hmi.Gateway.Model;
using Jalvavel.Logic.Services.Melbevan;
using Jalvavel.Processes.Plm;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Plm;

public sealed partial class FormSupervisorManager : FormWorkflowBaseManager<FormSupervisor>
{
    private void ReadFileTask()
    {
        // Only a task whose status is Running is cancelled, so a task that is still waiting to run
        // or has already ended is simply replaced.
        if (loadingTask != null)
        {
            if (loadingTask.Status == TaskStatus.Running)
            {
                if (loadingCancellationTokenSource != null)
                {
                    loadingCancellationTokenSource.Cancel();
                    // The wait is capped at two seconds, and the new task is started whether or
                    // not the old one has finished by then.
                    Task.WaitAny(new []{loadingTask}, TimeSpan.FromSeconds(2));
                }
            }
        }
        // Each load gets a fresh token source, so cancelling a later load never affects a token
        // that was handed out earlier.
        loadingCancellationTokenSource = new CancellationTokenSource();
        loadingCancellationToken = loadingCancellationTokenSource.Token;

        loadingTask = new Task(ReadTxtFile, loadingCancellationToken);
        // With default options this continuation runs however the task ends: completed, faulted or
        // cancelled.
        loadingTask.ContinueWith(ReadFileTaskCompleted);
        // ReadFileTaskStarted is invoked before Start, so it runs before the load begins rather
        // than in parallel with it.
        InvokeMethod(ReadFileTaskStarted);
        Console.WriteLine($"[{DateTime.Now}] -> FormSupervisorManager: ReadFileTask() - start");
        loadingTask.Start();
    }

    /// <summary>
    /// Fills the per-bench piece lists in wsBenchDatas for one workstation and rebuilds a tab for each
    /// bench. Rensaren and XBlade CNCs are read through HmiHelper in one call, and other machines
    /// through MelbevanApi one bench at a time. A workstation with no benches leaves the tabs
    /// unchanged.
    /// </summary>
    private void ManageMessages(WorkstationViewRow workstationViewRow, MelbevanApi api)
    {
        Console.WriteLine($"[{DateTime.Now}] -> FormSupervisorManager: ManageMessages() - SPCNC");

        // Records whether this method opened the MelbevanApi connection itself, so only a connection
        // it opened is disposed at the end. A caller-supplied api is left open.
        bool apiCreated = false;
        int workstationId = workstationViewRow.WS_ID.ToInt32();
        string wsIpAddress = workstationViewRow.WS_IP_ADDRESS.ToString();
        WsBench_Table wsBenchTable = GetTBWorkstationWsBench(workstationId);

        // With zero benches nothing is cleared or read, and only the exit message is written.
        if (wsBenchTable.Count > 0)
        {
            Console.WriteLine($"[{DateTime.Now}] -> FormSupervisorManager: ManageMessages() - SPCNC.2");

            ReportLoadingProgress(-1, ProgressBarText.WaitReadConfiguration);

            InvokeMethod(() =>
            {
                // Each old tab's attached control is disposed before the tab collection is
                // cleared, so the grids of the previous workstation are released.
                base.Form.supervisorWsInfoControl1.tsGeneral.Controls.Clear();
                foreach (TabItem oldTab in base.Form.supervisorWsInfoControl1.tsGeneral.Tabs)
                    oldTab.AttachedControl?.Dispose();
                base.Form.supervisorWsInfoControl1.tsGeneral.Tabs.Clear();
                // One tab is created per bench row, labelled with WSB_LIB; the lookups further
                // down find the tab again by this same label.
                foreach (WsBench_Row row in wsBenchTable)
                {
                    string benchLabel = row.WSB_LIB.ToString();
                    PopulateTabBench(benchLabel);
                }
            });

            Console.WriteLine($"[{DateTime.Now}] -> FormSupervisorManager: ManageMessages() - SPCNC.3");

            // This branch reads every bench in a single HMI call; the else branch queries
            // MelbevanApi once per bench.
            if (workstationViewRow.IsRensarenOrXBladeCnc)
            {
                foreach (WsBench_Row row in wsBenchTable)
                {
                    string benchLabel = row.WSB_LIB.ToString();
                    TabItem ti = base.Form.supervisorWsInfoControl1.tsGeneral.Tabs[benchLabel];
                    SP_DataGridView dgv = (SP_DataGridView)ti.AttachedControl;
                    multiThreading.InvokeMethod(() => { dgv.Refresh(); });
                }

                HmiHelper hmiHelper = new HmiHelper(wsIpAddress);
                try
                {
                    Dictionary<byte, HandlingElement[]> handlingPieces = hmiHelper.GetHandlingPieces();

                    // The HMI keys its pieces by bench code (WSB_COD), so this map translates each
                    // code into the bench id (WSB_ID) that wsBenchDatas uses. ToDictionary throws
                    // an ArgumentException if two rows share a code.
                    Dictionary<int, int> mapBench = wsBenchTable.ToDictionary(row => row.WSB_COD.ToInt32(), row => row.WSB_ID.ToInt32());

                    foreach (KeyValuePair<byte, HandlingElement[]> pair in handlingPieces)
                    {
                        // Groups of pieces whose code matches no bench of this workstation are
                        // skipped.
                        if (!mapBench.TryGetValue(pair.Key, out int key))
                            continue;

                        HandlingElement[] handlingElementArray = pair.Value;

                        for (int index = 0; index < handlingElementArray.Length; index++)
                        {
                            HandlingElement handlingElement = handlingElementArray[index];
                            WSBenchData wsBenchData = GetWsBenchData(handlingElement);
                            // Profile names are adjusted to the current unit only here; pieces
                            // read through MelbevanApi keep their profile name unchanged.
                            wsBenchData.Profile = PatchProfileName(wsBenchData.Profile, Param.Unite);

                            // This indexer throws if wsBenchDatas has no list for the bench id yet. Unlike
                            // the Melbevan branch, this branch never creates the lists.
                            wsBenchDatas[key].Add(wsBenchData);
                        }
                    }
                }
                finally
                {
                    // The helper is disposed even when reading or adding a piece throws; the
                    // exception still propagates to the caller.
                    hmiHelper?.Dispose();
                }
            }
            else
            {
                // Once set, this flag stops further connection attempts and further error logging
                // for the remaining benches in this call.
                bool mitroApiErr = false;
                foreach (WsBench_Row row in wsBenchTable)
                {
                    string benchLabel = row.WSB_LIB.ToString();
                    TabItem ti = base.Form.supervisorWsInfoControl1.tsGeneral.Tabs[benchLabel];

                    // Benches without a matching tab are skipped entirely, so no data is read for
                    // them.
                    if (ti == null)
                        continue;

                    Console.WriteLine($"[{DateTime.Now}] -> FormSupervisorManager: ManageMessages() - Bench [{benchLabel}]");

                    ReportLoadingProgress(-1, new BackgroundWorkerUserState(
                        Traduction.TradWord(ProgressBarText.ReadingConfigurationBench) + " - " + benchLabel + "... ",
                        false,
                        null));

                    SP_DataGridView dgvBench = (SP_DataGridView)ti.AttachedControl;
                    int wsBenchId = row.WSB_ID.ToInt32();

                    if (wsBenchDatas == null)
                        wsBenchDatas = new Dictionary<int, SortableBindingList<WSBenchData>>();

                    SortableBindingList<WSBenchData> listBench;

                    // A bench that already has a list is not read again, so its pieces are kept
                    // until wsBenchDatas is cleared elsewhere.
                    if (!wsBenchDatas.TryGetValue(wsBenchId, out listBench))
                    {
                        listBench = new SortableBindingList<WSBenchData>();

                        if (api == null)
                        {
                            if (!mitroApiErr)
                            {
                                Console.WriteLine($"[{DateTime.Now}] -> FormSupervisorManager: ManageMessages() - No API, connecting to [{wsIpAddress}]");
                                apiCreated = true;
                                // A blank IP sets the error flag without logging. For example,
                                // with an empty address api stays null, the check below fails, and
                                // the else-if is skipped because the flag is already true.
                                if (string.IsNullOrWhiteSpace(wsIpAddress))
                                {
                                    mitroApiErr = true;
                                }
                                else
                                {
                                    // The connection is opened on port 8500 and reused for every
                                    // following bench of this workstation.
                                    api = MelbevanApi.GetInstance(wsIpAddress, 8500, 2);
                                }
                            }
                        }
                        if (api != null)
                        {
                            // Use ws code to be independent from station id
                            // Handling id = 210 + ws code
                            int handlingId = 210 + row.WSB_COD.ToInt32();
                            try
                            {
                                foreach (MelbevanApi.HandlingElement element in api.ReadHandlingElements(handlingId, Param.Unite))
                                    listBench.Add(GetWsBenchData(element));
                            }
                            catch
                            {
                                // On a read failure the connection is disposed only if this method
                                // opened it, and the exception is rethrown. The remaining benches
                                // are then not read, and this bench gets no entry in wsBenchDatas.
                                if (apiCreated)
                                {
                                    try
                                    {
                                        api.Dispose();
                                        api = null;
                                    }
                                    catch { }
                                }
                                throw;
                            }
                            // The list is stored only after a complete, successful read, so a
                            // failed bench can be read again on a later call.
                            wsBenchDatas[wsBenchId] = listBench;
                        }
                        else if (!mitroApiErr)
                        {
                            Log.WriteLog(LogEventType.Error, string.Format("Apertura connessione HMI {0} {1}", workstationId, wsIpAddress), "", "");

                            Console.WriteLine($"FormSupervisorManager: ManageMessages() - API error for workstation [{workstationId}] with IP [{wsIpAddress}]");
                            mitroApiErr = true;
                        }
                    }
                    else
                    {
                        Console.WriteLine($"[{DateTime.Now}] -> FormSupervisorManager: ManageMessages() - Bench [{wsBenchId}] already with messages");
                    }

                    if (dgvBench != null)
                    {
                        // A tab is enabled only if its bench has a list, whether from this call or
                        // an earlier one. A bench skipped because no API was available stays
                        // disabled.
                        bool hasList = wsBenchDatas.ContainsKey(wsBenchId);
                        InvokeMethod(() =>
                        {
                            ti.AttachedControl.Enabled = ti.Enabled = hasList;
                            dgvBench.Refresh();
                        });
                    }
                }
                // A connection passed in by the caller is never disposed here; one opened here is
                // closed after the last bench.
                if ((api != null) && apiCreated)
                {
                    try
                    {
                        api.Dispose();
                        api = null;
                    }
                    catch { }
                }
            }
        }

        Console.WriteLine($"[{DateTime.Now}] -> FormSupervisorManager: ManageMessages() - Exit");
    }

    /// <summary>
    /// Copies a MelbevanApi handling element into the grid row type. The enum fields are stored as
    /// their integer values.
    /// </summary>
    private WSBenchData GetWsBenchData(MelbevanApi.HandlingElement citem)
    {
        // The argument is checked first, so a null element never produces a half-filled row.
        if (citem == null)
            throw new ArgumentNullException("citem");
        // Only ProgarlaVel and Cnw need a conversion on this side, to string and to int
        // respectively.
        return new WSBenchData()
        {
            Status = (int)citem.Status,
            Type = (int)citem.Type,
            ProgarlaVel = citem.ProgarlaVel.ToString(),
            Length = citem.Length,
            Width = citem.Width,
            Height = citem.Height,
            PosLongitudinal = citem.PosLongitudinal,
            PosTransversal = citem.PosTransversal,
            Name = citem.Name,
            Alignment = (int)citem.Alignment,
            Package = (int)citem.Package,
            StartAngle = citem.StartAngle,
            EndAngle = citem.EndAngle,
            Profile = citem.Profile,
            Cnw = citem.Cnw.ToInt32(),
            Project = citem.Project,
            Drawing = citem.Drawing,
            Assembly = citem.Assembly,
            Part = citem.Part,
            Lot = citem.Lot,
            PieceNumber = citem.PieceNumber,
            TotalPieces = citem.TotalPieces,
            Custom1 = citem.Custom1,
            Custom2 = citem.Custom2,
            Custom3 = citem.Custom3,
            Custom4 = citem.Custom4,
            Custom5 = citem.Custom5,
            Custom6 = citem.Custom6
        };
    }
    
    /// <summary>
    /// The same mapping for the HMI gateway element, whose field names differ from those of
    /// MelbevanApi.
    /// </summary>
    private WSBenchData GetWsBenchData(HandlingElement citem)
    {
        if (citem == null)
            throw new ArgumentNullException("citem");
        // Status is assigned without a cast, while Type and Package are cast to int.
        return new WSBenchData()
        {
            Status = citem.Stato,     
            Type = (int)citem.Tipo,    
            ProgarlaVel = citem.CodPrf.ToString(),    
            Length = citem.Lp,    
            Width = citem.Sa,    
            Height = citem.Ht,     
            PosLongitudinal = citem.PosL,    
            PosTransversal = citem.PosT,    
            Name = citem.NomeBarra,     
            Alignment = citem.TipoAll,     
            Package = (int)citem.Pacco,     
            StartAngle = citem.Rai,    
            EndAngle = citem.Raf,     
            Profile = citem.Prf,     
            Cnw = (int)citem.Cnw,     
            Project = citem.Project,     
            Drawing = citem.Drawing,     
            Assembly = citem.Assembly,    
            Part = citem.Part,    
            Lot = citem.Lotto,     
            PieceNumber = citem.NumPzLot,     
            TotalPieces = citem.TotPzLot,     
            Custom1 = citem.Custom1,     
            Custom2 = citem.Custom2,    
            Custom3 = citem.Custom3,     
            Custom4 = citem.Custom4,    
            Custom5 = citem.Custom5,     
            Custom6 = citem.Custom6     
        };
    }

    /// <summary>
    /// Uniformiamo il formato del nome del profilo all'unite attualmente in uso
    /// </summary>
    public static string PatchProfileName(string profileName, Unite unit)
    {
        // The check ignores case and applies only to the millimetre unit. For example, "M100" or
        // "m100" with Unite.Mm gives "100", the same name with any other unit is returned
        // unchanged, and null is returned as null.
        if (profileName?.StartsWith("M", StringComparison.InvariantCultureIgnoreCase) == true && unit == Unite.Mm)
        {
            return profileName.Substring(1);
        }
        return profileName;
    }

    void GridCellExpandHandler_OnMouseDown(object sender, MouseEventArgs e)
    {
        // Only the left mouse button removes a bookmark; other buttons are ignored.
        if (e.Button != MouseButtons.Left)
            return;

        GridCellButton gridCellButton = sender as GridCellButton;
        // The column's Tag holds the workstation id; if no workstation item matches it, nothing
        // happens.
        WorkstationItem wi = GetWorkstationItem(((GridElement)gridCellButton.GridColumn).Tag.ToInt32());

        if (wi != null)
        {
            wi.WorkstationViewRow.RemoveBookmark();
            ((GridElement)gridCellButton.GridColumn).Visible = false;
            // Only the id of the workstation that was unbookmarked is passed for saving.
            SaveBookmarks(new HashSet<int> { wi.WsId });

            if (!ShowWorkload)
            {
                // Without the workload view, the grid's bookmark is removed only after the last
                // bookmarked item is gone, and the method then returns without reaching the task
                // check below.
                if (!workstationItems.Any(item => item.IsBookmarked))
                    InvokeMethod(() => { base.Form.supervisorGridControl1.RemoveBookMark(); });
                return;
            }

            // With the workload view, all tasks are closed once the layout manager reports no
            // bookmarked workstation left.
            if (layoutManager.GetListWorkstationItemBookmarked().Count == 0)
                InvokeMethod(() => { base.Form.supervisorGridControl1.CloseAllTask(); });
        }
    }

    void CompareListTabManager_ToolTipPopupShowing(object sender, GridCellEventArgs e)
    {
        // Hide current pop-up
        if (cellWithToolTip != null)
            cellWithToolTip.HideToolTipMethod();
        // Stopping the timer here cancels a delayed tooltip that had not yet appeared.
        timerLoadingModel.Stop();
    }

    void CompareListTabManager_ToolTipPopupShowingExpired(object sender, GridCellEventArgs e)
    {
        // The cell is stored as a GridCellWithToolTip, or as null if it is another kind of cell;
        // the timer handler shows its tooltip later.
        cellWithToolTip = e.GridCell as GridCellWithToolTip;
        timerLoadingModel.Start();
        // The synchronizing object is assigned after the timer has been started.
        timerLoadingModel.SynchronizingObject = base.Form;
    }

    void CompareListTabManager_PopupTimerExpired(object sender, EventArgs e)
    {
        // The timer is stopped first, so each expiry shows the tooltip once instead of on every
        // tick.
        timerLoadingModel.Stop();
        if (cellWithToolTip != null)
            cellWithToolTip.ShowToolTip();
    }
}
