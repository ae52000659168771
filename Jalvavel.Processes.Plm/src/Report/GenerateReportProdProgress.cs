/*
 * Runs a cancellable process that fills the production progress report table. OnRun reads level
 * rows for either a selection or a project filter and groups their PCS_IDs in stateDic by feedback
 * type and level. GetData then queries the production monitor for each group's type, copies the
 * rows whose id is in that group into a report table tagged with Guid, and saves it in one bulk
 * call. stateDic is created once in the constructor and only added to. Any exception during a run
 * is logged and reported through OnAborted rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Select_Part;
using Jalvavel.Edition;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm.Report
{
    public class GenerateReportProdProgress : ApplicationProcess
    {
        /// <summary>
        /// Copied into the GUID column of every report row; the constructor accepts any value here,
        /// including null.
        /// </summary>
        private string guid;

        private DataMonitor data;

        /// <summary>
        /// Level rows loaded in OnRun; each row supplies FDB_TYP_ID, SLC_LVL and PCS_ID.
        /// </summary>
        private DataTable listOfLevel;

        public override string Name => "ReportProdProgress";

        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public override string Text => "Rapport de progression";

        /// <summary>
        /// Gets the unique identifier.
        /// 
        /// </summary>
        /// <value>
        /// The unique identifier.
        /// </value>
        public string Guid => guid;

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public DataMonitor Data => data;

        /// <summary>
        /// Key Item1 is the FDB_TYP_ID and Item2 the SLC_LVL of a level row; the value lists the
        /// PCS_IDs found under that pair.
        /// </summary>
        private Dictionary<Tuple<int, int>, List<int>> stateDic;

        /// <summary>
        /// Initializes a new instance of the <see cref="GenerateReportProdProgress" /> class.
        /// </summary>
        public GenerateReportProdProgress(string guid, DataMonitor data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            this.guid = guid;
            this.data = data;
            // base.Cancel is checked before the save in GetData and again after GetData returns in
            // OnRun.
            base.CanCancel = true;
            base.TradStatus = false;
            this.stateDic = new Dictionary<Tuple<int, int>, List<int>>();
        }


        /// <summary>
        /// Reports the cancellation and logs it before returning true, so callers only need to
        /// return.
        /// </summary>
        private bool IsCanceled()
        {
            if (base.Cancel)
            {
                OnCancelled("");
                OnLog(LogEventType.Information, Text + " - Demande d'annulation", "");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Count rows and save the report
        /// </summary>
        private void GetData()
        {
            NormeLin.Base.ReportProdProgress.ReportProdProgress_Table tmpReportProdProgress;

            base.NbProcessed = 0;

            // The total counts groups in stateDic; NbProcessed advances once per group.
            base.NbTotal = this.stateDic.Count;

            tmpReportProdProgress = NormeLin.Base.ReportProdProgress.ReportProdProgress_Factory.GetTblEmpty();

            // Cancel is not checked inside this loop, so every group is still queried and a cancel
            // request only stops the save at the end.
            foreach (KeyValuePair<Tuple<int, int>, List<int>> kvp in this.stateDic)
            {
                string monitorQty = null;
                int platesType = kvp.Key.Item1;
                DataView dataView = null;

                // Each of the types 2, 3, 4, 31 and 32 selects its own monitor table and id
                // column. Any other type leaves dataView null, so its group adds no rows but still
                // counts as processed.
                switch (platesType)
                {
                    case 2:
                        dataView = NormeLin.Base.Project.Project_Factory.GetProductionMonitor( NormeLin.Base.Project.Project_Factory.TablePCS.FEEDBACK_UNIT, kvp.Key.Item2);

                        monitorQty = NormeLin.Base.Project.Project_Factory.COL_FEEDBACK_UNIT;
                        break;
                    case 3:
                        dataView = NormeLin.Base.Project.Project_Factory.GetProductionMonitor(NormeLin.Base.Project.Project_Factory.TablePCS.DRILLING, kvp.Key.Item2);

                        monitorQty = NormeLin.Base.Project.Project_Factory.COL_DRILLING;
                        break;
                    case 4:
                        dataView = NormeLin.Base.Project.Project_Factory.GetProductionMonitor(NormeLin.Base.Project.Project_Factory.TablePCS.PLATE_CUT, kvp.Key.Item2);

                        monitorQty = NormeLin.Base.Project.Project_Factory.COL_PLATE_CUT;
                        break;
                    case 31:
                        dataView = NormeLin.Base.Project.Project_Factory.GetProductionMonitor(NormeLin.Base.Project.Project_Factory.TablePCS.WELD_PART, kvp.Key.Item2);

                        monitorQty = NormeLin.Base.Project.Project_Factory.COL_WELD_PART;
                        break;
                    case 32:
                        dataView = NormeLin.Base.Project.Project_Factory.GetProductionMonitor(NormeLin.Base.Project.Project_Factory.TablePCS.PRESS_BEND_ONE_SIDE_PART, kvp.Key.Item2);

                        monitorQty = NormeLin.Base.Project.Project_Factory.COL_PRESS_BEND_ONE_SIDE_PART;
                        break;
                }

                // The loop walks dataView.Table.Rows, the underlying table of the view, while the
                // emptiness test is made on the view itself.
                if (dataView != null && dataView.Count > 0)
                {
                    foreach (DataRow elem in dataView.Table.Rows)
                    {
                        // Example: for group (3, 2) with PCS_IDs [10, 12], a DRILLING row whose id
                        // column holds 12 is copied and one holding 11 is skipped.
                        if (kvp.Value.Contains(elem[monitorQty].ToInt32()))
                        {
                            // The row is built against the report's DataTable and then handed to
                            // NewRow below.
                            NormeLin.Base.ReportProdProgress.ReportProdProgress_Row row = new NormeLin.Base.ReportProdProgress.ReportProdProgress_Row(tmpReportProdProgress.GetTable());
                            row.FDB_TYP_ID = elem["FDB_TYP_ID"];
                            // The level column takes the SLC_LVL in Item2.
                            row.RPP_LEVEL = (int)kvp.Key.Item2;
                            row.RPP_MONITOR_SENT_QTY = elem["NbKitSent"];
                            row.RPP_MONITOR_MAX_QTY = elem["FDB_LOCAL_MONITOR_QTY_MAX"];
                            // Max takes NbKitMaxWeight and sent takes NbKitSentWeight.
                            row.RPP_MONITOR_MAX_WEIGHT = elem["NbKitMaxWeight"];
                            row.RPP_MONITOR_SENT_WEIGHT = elem["NbKitSentWeight"];
                            row.RPP_ALL_PRODUCE_QTY_WEIGHT = elem["NbKitOut"];
                            row.RPP_MONITOR_QTY = elem["NbCptMax"];
                            row.RPP_ALL_PRODUCE_QTY = elem["NbKitValidateTotalSum"];
                            row.RPP_MONITOR_WEIGHT = elem["NbWeightMax"];
                            // RPP_ID takes the same id value that passed the PCS_ID test above.
                            row.RPP_ID = elem[monitorQty];
                            row.GUID = this.Guid;

                            tmpReportProdProgress.NewRow(row);
                        }
                    }
                }
                // Counted once per group, whether or not it produced rows, so NbProcessed ends
                // equal to NbTotal when the loop completes.
                base.NbProcessed++;
            }
            // A cancelled run returns here, and the rows built above are never saved.
            if (base.Cancel) { return; }
            ConnexionManager.PlmMain.SaveBulk(tmpReportProdProgress, NormeLin.Edition.ReportProdProgress.TableName, false);
        }

        protected override void OnRun(RunParam<object, object> param)
        {
            OnLog(LogEventType.Debug, Text + " - Started", "");
            OnStarted(Traduction.TradWord("TRAD_PROCESS_VALID_DRAWING_WW_STATUT_STARTED"));

            try
            {
                OnInitializing(Traduction.TradWord("TRAD_PROCESS_VALID_DRAWING_WW_STATUT_INIT"));

                if (data.DataType == DataPartMonitorType.SelectPart)
                {
                    // A selection resolves its levels from its SlcId.
                    var SelectPart = (SelectPartDataMonitor)data;

                    this.listOfLevel = NormeLin.Plm.Select_Part.Select_Part_Factory.GetLevelsBySelectId(SelectPart.SlcId);

                    Select_Part_Table spr = NormeLin.Plm.Select_Part.Select_Part_Factory.GetById(SelectPart.SlcId);

                }
                else if (data.DataType == DataPartMonitorType.ProjectFilter)
                {
                    var ProjectFilterDataMonitor = (ProjectFilterDataMonitor)data;

                    // A project filter resolves its levels from its ComIdList.
                    this.listOfLevel = Select_Part_Factory.GetLevelsByComIdList(ProjectFilterDataMonitor.ComIdList);
                }
                else
                {
                    // Data types other than SelectPart and ProjectFilter fall to the catch below
                    // and abort the run.
                    throw new InvalidOperationException("Unknown dataType.");
                }

                // A null level table also aborts the run through the catch below.
                if (this.listOfLevel == null)
                {
                    throw new ArgumentNullException("level");
                }

                // Disposing the table here is fine because GetData reads only stateDic, which is
                // filled from it below.
                using (DataTable listOfLevel = this.listOfLevel)
                {
                    if (this.listOfLevel.Rows.Count > 0)
                    {
                        foreach (DataRow row in this.listOfLevel.Rows)
                        {
                            // Tuple keys compare by value, so rows that share a type and level
                            // pool their PCS_IDs. For example, rows (4, 1, 7), (4, 1, 9) and (31,
                            // 1, 7) give (4, 1) -> [7, 9] and (31, 1) -> [7].
                            Tuple<int, int> key = new Tuple<int, int>(row["FDB_TYP_ID"].ToInt32(0), row["SLC_LVL"].ToInt32(0));

                            if (this.stateDic.ContainsKey(key))
                            {
                                this.stateDic[key].Add(row["PCS_ID"].ToInt32(0));
                            }
                            else
                            {
                                this.stateDic.Add(key, new List<int> { row["PCS_ID"].ToInt32(0) });
                            }
                        }
                    }
                }
                // No level rows means no groups, and the run is aborted here through the catch
                // instead of saving an empty report.
                if (stateDic.Count <= 0)
                {
                    throw new ArgumentNullException("stateDic");
                }
                GetData();

                // GetData skips the save when cancelled; the cancellation is reported here.
                if (IsCanceled()) { return; }

                // Reached only when GetData finished and no cancellation was pending.
                OnLog(LogEventType.Debug, Text + " - Process Complete", "");
                OnCompleted(Traduction.TradWord("TRAD_PROCESS_VALID_DRAWING_WW_STATUT_COMPLETED"));
            }
            catch (Exception exception)
            {
                OnLog(exception, "Could not apply " + Text + " Process");
                OnAborted(exception);
            }
        }
    }
}
