/*
 * Builds the production tooling report for a project and bulk-saves it to
 * PLM_REPORT_PRODUCTION_TOOLING, with every row stamped with the run's guid. OnRun creates one
 * report row per part from the part quantity query and adds production counts from the product
 * tooling query, matched on NED_ID. When the workstation flag is set, a second pass walks the
 * workstation rows grouped by RPT_PNT_ID. For each part it derives a status and the
 * semicolon-joined lists of last, actual and next workstations, and writes them onto the matching
 * report row. Any exception is logged and reported through OnAborted instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Report.Report_Production_Tooling;
using Extensions = ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.Report
{
    public class GenerateReportProductionTooling : ApplicationProcess
    {

        private string _guid;
        private string _project;
        private bool _ws;

        public override string Name
        {
            get { return "Report_Production_ToolingV2"; }
        }


        public override string Text => "Report_Production_Tooling V2";

        /// <summary>
        /// Exposes the guid that the run writes into every report row's GUID column.
        /// </summary>
        public string Guid => this._guid;

        public GenerateReportProductionTooling(
            string guid,
            string reqProject,
            bool wsInfo)
        {
            this._guid = guid;
            this._project = reqProject;
            // Only an empty string is replaced; a null project is kept as null. The replacement is
            // whatever sRequeteIdNamProjectForCompany returns for the current company, and that
            // value goes to both factory queries in OnRun.
            if ((this._project == string.Empty))
                this._project =
                    NormeLin.Base.Project.Project_Factory.sRequeteIdNamProjectForCompany(CurrentCompany.ID,
                        false);
            this._ws = wsInfo;
        }

        protected override void OnRun(RunParam<object, object> param)
        {
            this.OnLog(LogEventType.Information, "Fill table Report_Production_Tooling !", "");

            this.OnStarted("");
            try
            {
                // Creation et remplissage de la table
                Report_Production_Tooling_Table rep_tooling_table =
                    Report_Production_Tooling_Factory.GetTblEmpty();
                // The primary key on RPT_PNT_ID lets the workstation pass locate a part's row
                // through FindPrimaryKey.
                rep_tooling_table.SetPrimaryKey(new string[1] { "RPT_PNT_ID" });
                DataTable part_qty =
                    Report_Production_Tooling_Factory.GetToolingPart(this._project);
                DataTable prod_tooling =
                    Report_Production_Tooling_Factory.GetToolingProduct(this._project);
                foreach (DataRow current in part_qty.Rows)
                {
                    Report_Production_Tooling_Row report_tooling_row =
                        new Report_Production_Tooling_Row(rep_tooling_table.GetTable())
                        {
                            ["RPT_PNT_ID"] = current["RPT_PNT_ID"],
                            NED_ID = current["NED_ID"],
                            NED_QTY = current["NED_QTY"],
                            RPT_PCE_DRILLINGS = current["RPT_PCE_DRILLINGS"],
                            RPT_PCE_OUTLINES = current["RPT_PCE_OUTLINES"],
                            RPT_PCE_CUTTINGS = current["RPT_PCE_CUTTINGS"],
                            RPT_PCE_BENDINGS = current["RPT_PCE_BENDINGS"],
                            RPT_PCE_COPINGS = current["RPT_PCE_COPINGS"],
                            RPT_PCE_SCRIBINGS = current["RPT_PCE_SCRIBINGS"],
                            RPT_PCE_MARKINGS = current["RPT_PCE_MARKINGS"],
                            RPT_PCE_CHAMFERS = current["RPT_PCE_CHAMFERS"],
                            RPT_STATUS = current["RPT_STATUS"],
                            GUID = ((object) this._guid)
                        };
                    // DataRowCollection.Find returns null when no row has this key, and throws
                    // MissingPrimaryKeyException if prod_tooling has no primary key.
                    DataRow row = prod_tooling.Rows.Find(report_tooling_row.NED_ID);
                    if (row != null)
                    {
                        report_tooling_row.RPT_PROD_DRILLINGS = row["RPT_PROD_DRILLINGS"];
                        report_tooling_row.RPT_PROD_MARKINGS = row["RPT_PROD_MARKINGS"];
                        report_tooling_row.RPT_PROD_OUTLINES = row["RPT_PROD_OUTLINES"];
                        report_tooling_row.RPT_PROD_CUTTINGS = row["RPT_PROD_CUTTINGS"];
                        report_tooling_row.RPT_PROD_BENDINGS = row["RPT_PROD_BENDINGS"];
                        report_tooling_row.RPT_PROD_COPINGS = row["RPT_PROD_COPINGS"];
                        report_tooling_row.RPT_PROD_SCRIBINGS = row["RPT_PROD_SCRIBINGS"];
                        report_tooling_row.RPT_PROD_CHAMFERS = row["RPT_PROD_CHAMFERS"];
                        // A part with product tooling data is forced to status 3. Otherwise it
                        // keeps the RPT_STATUS that was copied from the part query.
                        report_tooling_row.RPT_STATUS = 3;
                    }
                    else
                    {
                        // Parts with no product tooling row get zero production counts instead of
                        // empty values.
                        report_tooling_row.RPT_PROD_DRILLINGS = 0;
                        report_tooling_row.RPT_PROD_MARKINGS = 0;
                        report_tooling_row.RPT_PROD_OUTLINES = 0;
                        report_tooling_row.RPT_PROD_CUTTINGS = 0;
                        report_tooling_row.RPT_PROD_BENDINGS = 0;
                        report_tooling_row.RPT_PROD_COPINGS = 0;
                        report_tooling_row.RPT_PROD_SCRIBINGS = 0;
                        report_tooling_row.RPT_PROD_CHAMFERS = 0;
                    }

                    rep_tooling_table.NewRow(report_tooling_row);
                }

                // Without the workstation flag, the rows keep the statuses set above and no
                // workstation columns are written.
                if (this._ws)
                {
                    DataTable data_workstation =
                        Report_Production_Tooling_Factory.GetDataWorkstation();
                    // These values hold the state of the part group being read. currentPntId
                    // starts at -1 so that the first row always opens a new group.
                    int currentPntId = -1;
                    int status = 1;
                    int lastOfs = -1;
                    int prdOfsId = -1;
                    List<int> lastWsIds = new List<int>();
                    List<int> actualWsIds = new List<int>();
                    List<int> nextWsIds = new List<int>();
                    string lastWs = string.Empty;
                    string actualWs = string.Empty;
                    string nextWs = string.Empty;
                    foreach (DataRow current in data_workstation.Rows)
                    {
                        // A part's data is only finished when RPT_PNT_ID changes, so each part's
                        // rows must come consecutively. Otherwise the same part is written more
                        // than once, and the last group written wins.
                        if (Extensions.ObjectExtensions.ToInt32(current["RPT_PNT_ID"], 0) != currentPntId)
                        {
                            // The -1 starting value skips a write for the first row. A group whose
                            // id converts to 0 or less is never written back.
                            if (currentPntId > 0)
                            {
                                Report_Production_Tooling_Row report_tooling_row =
                                    rep_tooling_table.FindPrimaryKey(currentPntId);
                                // Workstation data for a part with no report row is dropped.
                                if (report_tooling_row != null)
                                {
                                    report_tooling_row.RPT_STATUS = status;
                                    if (lastWs != string.Empty)
                                        report_tooling_row.RPT_LAST_WS = lastWs;
                                    if (actualWs != string.Empty)
                                        report_tooling_row.RPT_ACTUAL_WS = actualWs;
                                    if (nextWs != string.Empty)
                                        report_tooling_row.RPT_NEXT_WS = nextWs;
                                }
                            }

                            currentPntId = Extensions.ObjectExtensions.ToInt32(current["RPT_PNT_ID"], 0);
                            lastWs = string.Empty;
                            actualWs = string.Empty;
                            nextWs = string.Empty;
                            lastWsIds.Clear();
                            actualWsIds.Clear();
                            nextWsIds.Clear();
                            // The status goes back to 1 and prdOfsId to -1, so the first row of
                            // the next part always re-seeds lastOfs.
                            status = 1;
                            prdOfsId = -1;
                        }

                        if (Extensions.ObjectExtensions.ToInt32(current["PRD_OFS_ID"], 0) != prdOfsId)
                        {
                            // Each new PRD_OFS_ID seeds lastOfs one below that row's RPT_LAST_OFS.
                            // A following row with the same RPT_LAST_OFS then passes the "<=
                            // lastOfs + 1" test.
                            lastOfs = Extensions.ObjectExtensions.ToInt32(current["RPT_LAST_OFS"], 0) - 1;
                            prdOfsId = Extensions.ObjectExtensions.ToInt32(current["PRD_OFS_ID"], 0);
                        }

                        // Fully produced rows go to the last-workstation list. This includes rows
                        // where both quantities are 0, because this branch is tested first.
                        if (Extensions.ObjectExtensions.ToInt32(current["ORDER_QTY"], 0) ==
                            Extensions.ObjectExtensions.ToInt32(current["PRD_QUANTITY"], 0))
                        {
                            // Names are trimmed, joined with ";" and deduplicated by NAM_ID, and
                            // each list keeps its own id set.
                            if (lastWsIds.IndexOf(Extensions.ObjectExtensions.ToInt32(current["NAM_ID"], 0)) < 0)
                            {
                                if (lastWs != string.Empty)
                                    lastWs += ";";
                                lastWs += current["NAM_NAME"].ToString().Trim();
                                lastWsIds.Add(Extensions.ObjectExtensions.ToInt32(current["NAM_ID"], 0));
                            }

                            // A finished row moves lastOfs up to its own RPT_LAST_OFS. For
                            // example, RPT_LAST_OFS 2 seeds lastOfs to 1, and this line then
                            // raises it to 2.
                            if (Extensions.ObjectExtensions.ToInt32(current["RPT_LAST_OFS"], 0) > lastOfs)
                                lastOfs = Extensions.ObjectExtensions.ToInt32(current["RPT_LAST_OFS"], 0);
                            // The status is simply overwritten, so a later finished row sets 3
                            // even after a partly produced row set 2.
                            status = 3;
                        }
                        else if (Extensions.ObjectExtensions.ToInt32(current["ORDER_QTY"], 0) >
                                     Extensions.ObjectExtensions.ToInt32(current["PRD_QUANTITY"], 0) &&
                                 Extensions.ObjectExtensions.ToInt32(current["PRD_QUANTITY"], 0) > 0)
                        {
                            if (actualWsIds.IndexOf(Extensions.ObjectExtensions.ToInt32(current["NAM_ID"], 0)) < 0)
                            {
                                if (actualWs != string.Empty)
                                    actualWs += ";";
                                actualWs += current["NAM_NAME"].ToString().Trim();
                                actualWsIds.Add(Extensions.ObjectExtensions.ToInt32(current["NAM_ID"], 0));
                            }

                            status = 2;
                        }
                        else if (Extensions.ObjectExtensions.ToInt32(current["PRD_QUANTITY"], 0) == 0)
                        {
                            // Continuing the example, once lastOfs is 2, an unstarted row with
                            // RPT_LAST_OFS 3 counts as actual (3 <= 3), while one with 5 goes to
                            // the next list.
                            if (Extensions.ObjectExtensions.ToInt32(current["RPT_LAST_OFS"], 0) <= lastOfs + 1)
                            {
                                if (actualWsIds.IndexOf(Extensions.ObjectExtensions.ToInt32(current["NAM_ID"], 0)) < 0)
                                {
                                    if (actualWs != string.Empty)
                                        actualWs += ";";
                                    actualWs += current["NAM_NAME"].ToString().Trim();
                                    actualWsIds.Add(Extensions.ObjectExtensions.ToInt32(current["NAM_ID"], 0));
                                }
                            }
                            else if (nextWsIds.IndexOf(Extensions.ObjectExtensions.ToInt32(current["NAM_ID"], 0)) <
                                     0)
                            {
                                if (nextWs != string.Empty)
                                    nextWs += ";";
                                nextWs += current["NAM_NAME"].ToString().Trim();
                                nextWsIds.Add(Extensions.ObjectExtensions.ToInt32(current["NAM_ID"], 0));
                            }

                            // An unstarted row lowers status 3 to 2 but leaves status 1 unchanged.
                            if (status > 1)
                                status = 2;
                        }
                    }

                    // The last group never sees an id change inside the loop, so it is written
                    // here.
                    if (currentPntId > 0)
                    {
                        Report_Production_Tooling_Row report_tooling_row =
                            rep_tooling_table.FindPrimaryKey(currentPntId);
                        if (report_tooling_row != null)
                        {
                            report_tooling_row.RPT_STATUS = status;
                            if (lastWs != string.Empty)
                                report_tooling_row.RPT_LAST_WS = lastWs;
                            if (actualWs != string.Empty)
                                report_tooling_row.RPT_ACTUAL_WS = actualWs;
                            if (nextWs != string.Empty)
                                report_tooling_row.RPT_NEXT_WS = nextWs;
                        }
                    }
                }

                // All rows are saved in one bulk call after both passes have run, so a failure
                // anywhere above saves nothing.
                NormeLin.ConnexionManager.PlmMain.SaveBulk((SOLVEVAN_Table)rep_tooling_table,
                    "PLM_REPORT_PRODUCTION_TOOLING", false);
            }
            catch (Exception ex)
            {
                // The exception is logged and passed to OnAborted, and it does not propagate to
                // the caller.
                this.OnLog(ex, "Error while processing:");
                this.OnAborted(ex);
            }
        }
    }
}
