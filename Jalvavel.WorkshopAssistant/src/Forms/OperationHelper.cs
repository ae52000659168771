/*
 * Sets up an operations grid and then keeps its search columns in step with the row being edited.
 * OperationsApi clears and rebuilds the grid's columns and stores the search columns in static
 * fields. The other methods read those fields, so OperationsApi must run first.
 * SetDrawingPhaseAndJobSPTable loads each search column's lookup table once. The Set...Command
 * methods rebuild a column's search from the current row's project, drawing, phase or job ids, and
 * the Set...Name methods copy the chosen row's name back into the bound OperationViewModel. The
 * static fields hold one set of columns at a time, and a call that skips a column keeps the value
 * an earlier call left.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Param;
using NormeLin.Base.Project;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Job;
using NormeLin.Plm.Phase;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Plm.ViewModels;
namespace Jalvavel.WorkshopAssistant.Forms
{
    internal class OperationHelper
    {
        
        /// <summary>
        /// Cached parameter table shared by every call in the process. It stays null until
        /// ParamPhaseTable is first read.
        /// </summary>
        static private global::NormeLin.Base.Param.Param_Table paramPhaseTable;
        internal static Param_Table ParamPhaseTable
        {
            get
            {
                // Lazy load. If the factory returns null the field stays null, so the next read
                // queries again instead of caching the miss.
                if (paramPhaseTable == null)
                {
                    paramPhaseTable = Param_Factory.GetByParameterName("PHASE_JOB");
                    if (paramPhaseTable != null)
                    {
                        // Keys the table by company id, so GetPhaseAndJobEnabledValue can look up
                        // the parameter row with a project's CPY_ID.
                        paramPhaseTable.SetPrimaryKey(new string[] { "CPY_ID" });
                    }
                }
                return paramPhaseTable;
            }
        }

        #region OperationApi

        /// <summary>
        /// Static so the later event-driven methods can reach the columns of the grid built by
        /// OperationsApi. Each call to OperationsApi overwrites only the fields for the columns it
        /// creates.
        /// </summary>
        public static global::ElnoRa.Data.DbSearchTextBoxColumn dgcComName;
        public static global::ElnoRa.Data.DbSearchTextBoxColumn dgcDrawingName;
        public static global::ElnoRa.Data.DbSearchTextBoxColumn dgcWsName;
        public static global::ElnoRa.Data.DbSearchTextBoxColumn dgcPhaseName;
        public static global::ElnoRa.Data.DbSearchTextBoxColumn dgcJobName;
        public static global::DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn dgcCheckbox;
        public static DataGridViewColumn dgcStartDateTime;
        public static DataGridViewColumn dgcCompanyName;
        /// <summary>
        /// Rebuilds the grid's columns from scratch. Flags add optional parts: the checkbox and
        /// lock columns with isCheckingProduction, drawing search rather than drawing company with
        /// canSelectDrawing, workstation with a non-null wsTable, and phase and job with
        /// phaseAndJob. Column order follows the order of the Add calls.
        /// </summary>
        internal static void OperationsApi(SP_DataGridView dgvOperations, ImageList ilCheckBoxImages, bool isCheckingProduction = false,
            Project_Table projectTable = null, Ws_Table wsTable = null, int empId = -1, bool cncMode = false, bool phaseAndJob = false, bool canSelectDrawing = false)
        {
            //Inits datagridview
            dgvOperations.AutoGenerateColumns = false;
            // Removes any columns from a previous call so repeated calls do not stack duplicates.
            dgvOperations.Columns.Clear();
            dgvOperations.AllowUserToAddRows = false;
            dgvOperations.EnableButtonNewInBar = false;
            dgvOperations.EnableButtonSupprInBar = false;

            //Add checkbox column
            if (isCheckingProduction)
            {
                dgcCheckbox = new global::DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
                dgcCheckbox.Name = "Checkbox";
                dgcCheckbox.DataPropertyName = "Checked";
                dgcCheckbox.Checked = false;
                dgcCheckbox.Width = 36;
                dgcCheckbox.HeaderText = "";
                // The image keys must exist in ilCheckBoxImages for the checked and unchecked
                // images to show.
                dgcCheckbox.CheckBoxImageChecked = ilCheckBoxImages.Images["RED-256.png"];
                dgcCheckbox.CheckBoxImageUnChecked = ilCheckBoxImages.Images["GREEN-VALIDATE-256.png"];
                dgcCheckbox.CheckValueChecked = true;
                dgcCheckbox.CheckValueUnchecked = false;
                dgcCheckbox.CheckState = CheckState.Unchecked;
                // ThreeState is off, with separate images for the checked and unchecked states.
                // Checked maps to true and unchecked to false.
                dgcCheckbox.ThreeState = false;
                dgcCheckbox.ReadOnly = false;
                dgvOperations.EditGrid = true;
                dgvOperations.RowTemplateHeight = 36;
                dgvOperations.Columns.Add(dgcCheckbox);

                //Lock img
                if (!cncMode)
                {
                    var imgColumn = SP_DataGridViewColumn.AddImageColumn("LOCK_COLUMN", SP_ImageColumnType.Lock, true, true, true);
                    dgvOperations.Columns.Add(imgColumn);
                    // Set after the Add. In WinForms, freezing a column also freezes every column
                    // to its left, so the checkbox column stays in view too.
                    imgColumn.Frozen = true;
                }
            }

            // With no table passed in, projects are fetched for empId, which defaults to -1.
            if (projectTable == null)
            {
                projectTable = Project_Factory.GetProjectForOperations(empId, -1);
            }

            var dgcCompilation = SP_DataGridViewColumn.AddTextBoxColumn("COMPILATION", "COMPILATION", true);
            dgcCompilation.DataPropertyName = "CodeName";
            dgcCompilation.ReadOnly = true;
            dgcCompilation.MinimumWidth = 220;
            dgvOperations.Columns.Add(dgcCompilation);

            // Placeholder for an empty project list. WHERE COM_ID IN (NULL) matches no rows, so
            // the company search then returns nothing.
            var comCommandText = "NULL";

            if (projectTable != null && projectTable.Count > 0)
            {
                // For example, project rows with COM_ID 4 and 9 give "4,9", which goes into the IN
                // list of comCommand.
                comCommandText = string.Join(",", projectTable.Select(p => p.COM_ID.ToString()).ToList());
            }

            string comCommand = $"SELECT COMPANY.ACC_CPY_ID, COMPANY.COM_NOM FROM [dbo].[COMPANY] WHERE COMPANY.COM_ID in ({comCommandText}) ORDER BY COMPANY.COM_NOM;";
            //Add company column
            dgcComName = global::ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("COM_NOM", "xxxMACHINE_COMPANY", "MACHINE_COMPANY", comCommand, projectTable, 0);
            dgcComName.DataPropertyName = "ComName";
            dgcComName.MinimumWidth = 150;
            dgvOperations.Columns.Add(dgcComName);

            // The drawing search column and the hidden drawing company column exclude each other.
            // Only one is added per call.
            if (canSelectDrawing)
            {
                // Add drawing column
                dgcDrawingName = global::ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("DRAWING", "DRAWING", "DRAWING", "", null, 0);
                dgcDrawingName.Name = "DrawingName";
                dgcDrawingName.DataPropertyName = "DrawingName";
                dgcDrawingName.MinimumWidth = 120;
                dgvOperations.Columns.Add(dgcDrawingName);
            }
            else
            {
                //Add drawing company column
                dgcCompanyName = SP_DataGridViewColumn.AddTextBoxColumn("DRAWING_COMPANY_NAME", "DRAWING_COMPANY_NAME", true);
                dgcCompanyName.DataPropertyName = "CompanyName";
                dgcCompanyName.ReadOnly = true;
                dgcCompanyName.Visible = false;
                dgcCompanyName.MinimumWidth = 120;
                dgvOperations.Columns.Add(dgcCompanyName);
            }

            //Add wsName column
            if (wsTable != null)
            {
                // The IN list is built from every WS_ID in wsTable, in the same way the company
                // list is.
                var wsCommand = "xxxWS.WS_NAM AS PRG_WS_NAM, WS.WS_NAM AS OPR_WS_NAM FROM WS LEFT OUTER JOIN  WAC ON WS.WS_ID = WAC.WS_ID LEFT OUTER JOIN PROCESS ON WAC.PRC_ID = PROCESS.PRC_ID WHERE (WS.WS_ID IN (" + string.Join(",", wsTable.Select(p => p.WS_ID.ToString()).ToList()) + ")) ORDER BY WS.WS_NAM;";
                dgcWsName = global::ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("PLANNED_WORKSTATION", "PLANNED_WORKSTATION", "PLANNED_WORKSTATION", wsCommand, wsTable, 0);
                dgcWsName.DataPropertyName = "WsName";
                dgcWsName.MinimumWidth = 150;
                dgvOperations.Columns.Add(dgcWsName);
            }

            if (phaseAndJob)
            {
                //Add phase column
                dgcPhaseName = global::ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("PHASE", "PHASE", "PHASE", "", null, 0);
                dgcPhaseName.Name = "PhaseName";
                dgcPhaseName.DataPropertyName = "PhaseName";
                dgcPhaseName.MinimumWidth = 120;
                dgvOperations.Columns.Add(dgcPhaseName);

                //Add job column
                dgcJobName = global::ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("JOB", "JOB", "JOB", "", null, 0);
                dgcJobName.Name = "JobName";
                dgcJobName.DataPropertyName = "JobName";
                dgcJobName.MinimumWidth = 120;
                dgvOperations.Columns.Add(dgcJobName);
            }

            // Add start column
            dgcStartDateTime = SP_DataGridViewColumn.AddDateTimeColumn("START_DAY", "START_DAY", true);
            dgcStartDateTime.Name = "StartDateTimeDate";
            dgcStartDateTime.DataPropertyName = "StartDateTime";
            dgcStartDateTime.Visible = false;
            dgcStartDateTime.MinimumWidth = 140;
            dgvOperations.Columns.Add(dgcStartDateTime);
            var dtpColumn = new global::ElnoRa.LongTimeSpanEditColumn();
            dtpColumn.HeaderText = "START_DAY".TradWord();
            dtpColumn.DataPropertyName = "StartDateTimeTextBox";
            dtpColumn.MinimumWidth = 100;
            dtpColumn.ReadOnly = false;
            dgvOperations.Columns.Add(dtpColumn);
            // Set here as well, so the grid can be edited even when the checkbox branch did not
            // run.
            dgvOperations.EditGrid = true;
        }

        /// <summary>
        /// Points the drawing search at the current row's project. It needs a current row and
        /// requires canSelectDrawing to have been true in OperationsApi. With no bound item,
        /// projectId -1 is passed to the factory.
        /// </summary>
        internal static void SetOperationDrawingCommand(int cpyId, SP_DataGridView dgvOperations, Project_Table projectTable)
        {
            int projectId = -1;
            if (dgvOperations.CurrentRow.DataBoundItem != null)
            {
                projectId = (((OperationViewModel)dgvOperations.CurrentRow.DataBoundItem)).ProjectId.ToInt32();
            }
            // The command is rebuilt each time because the row, and so its project, can change
            // between searches. Requete is then emptied.
            dgcDrawingName.Command = Drawing_Factory.GetCommandByProjectId(cpyId, projectId, true);
            dgcDrawingName.ModeRequete = true;
            dgcDrawingName.Requete = string.Empty;
        }

        /// <summary>
        /// Copies the chosen drawing's trimmed DWG_NAM into the row. A null or non-positive
        /// DrawingId clears DrawingName.
        /// </summary>
        internal static void SetOperationDrawingName(SP_DataGridView dgvOperations)
        {
            if (dgvOperations.CurrentRow.DataBoundItem != null)
            {
                var item = (OperationViewModel)dgvOperations.CurrentRow.DataBoundItem;
                int? drawingId = item.DrawingId;
                //if the value is valid
                if (drawingId != null && drawingId > 0)
                {
                    // With no loaded table, a valid id leaves DrawingName unchanged. The row found
                    // for the id is dereferenced directly, so the id must be in the loaded table.
                    if (dgcDrawingName.SPTable != null)
                    {
                        var drawingTable = dgcDrawingName.SPTable as Drawing_Table;
                        item.DrawingName = drawingTable.FindPrimaryKey(drawingId).DWG_NAM.ToTrim();
                    }
                }//if no value is found
                else
                {
                    item.DrawingName = null;
                }
            }
        }

        /// <summary>
        /// Builds the phase search from the current row's project, drawing and job ids, so the
        /// phase list can narrow on those values. With no bound item, all three stay -1.
        /// </summary>
        internal static void SetOperationPhaseCommand(SP_DataGridView dgvOperations, Project_Table projectTable)
        {
            int projectId = -1;
            int drawingId = -1;
            int jobId = -1;
            if (dgvOperations.CurrentRow.DataBoundItem != null)
            {
                var item = (OperationViewModel)dgvOperations.CurrentRow.DataBoundItem;
                projectId = item.ProjectId.ToInt32();
                drawingId = item.DrawingId.ToInt32();
                jobId = item.JobId.ToInt32();
            }
            dgcPhaseName.Command = Phase_Factory.GetCommandByProjectId(projectId, drawingId, jobId, false);
            dgcPhaseName.Requete = string.Empty;
            dgcPhaseName.ModeRequete = true;
        }

        /// <summary>
        /// Resolves PhaseName from the loaded phase table for a positive PhaseId.
        /// </summary>
        internal static void SetOperationPhaseName(SP_DataGridView dgvOperations)
        {
            if (dgvOperations.CurrentRow.DataBoundItem != null)
            {
                var item = (OperationViewModel)dgvOperations.CurrentRow.DataBoundItem;
                int? phaseId = item.PhaseId;
                //if the value is valid
                if (phaseId != null && phaseId > 0)
                {
                    if (dgcPhaseName.SPTable != null)
                    {
                        var phaseTable = dgcPhaseName.SPTable as Phase_Table;
                        item.PhaseName = phaseTable.FindPrimaryKey(phaseId).FAS_NAM.ToTrim();
                    }
                }//if no value is found
                else
                {
                    // Clearing the phase also clears the job, because SetOperationJobCommand
                    // builds the job search from the phase id.
                    item.PhaseName = null;
                    item.JobId = null;
                    item.JobName = null;
                }
            }
        }

        /// <summary>
        /// The job search mirrors the phase search, using the phase id where the phase search uses
        /// the job id.
        /// </summary>
        internal static void SetOperationJobCommand(SP_DataGridView dgvOperations, Project_Table projectTable)
        {
            int projectId = -1;
            int drawingId = -1;
            int phaseId = -1;
            if (dgvOperations.CurrentRow.DataBoundItem != null)
            {
                var item = (OperationViewModel)dgvOperations.CurrentRow.DataBoundItem;
                projectId = item.ProjectId.ToInt32();
                drawingId = item.DrawingId.ToInt32();
                phaseId = item.PhaseId.ToInt32();
            }
            dgcJobName.Command = Job_Factory.GetCommandByProjectId(projectId, drawingId, phaseId, false);
            dgcJobName.Requete = string.Empty;
            dgcJobName.ModeRequete = true;
        }

        /// <summary>
        /// Unlike the drawing and phase versions, nothing is cleared when the job table is not
        /// loaded. An invalid JobId clears JobName only when the table exists.
        /// </summary>
        internal static void SetOperationJobName(SP_DataGridView dgvOperations)
        {
            if (dgvOperations.CurrentRow.DataBoundItem != null)
            {
                if (dgcJobName.SPTable != null)
                {
                    var item = (OperationViewModel)dgvOperations.CurrentRow.DataBoundItem;
                    int? jobId = item.JobId;
                    //if the value is valid
                    if (jobId != null && jobId > 0)
                    {
                        if (dgcJobName.SPTable != null)
                        {
                            var jobTable = dgcJobName.SPTable as Job_Table;
                            item.JobName = jobTable.FindPrimaryKey(jobId).JOB_NAM.ToTrim();
                        }
                    }//if no value is found
                    else
                    {
                        item.JobName = null;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the row's PhaseAndJobEnabled flag from its project's company parameter. With an
        /// empty or null projectTable the row is left as it was instead of being set to false.
        /// </summary>
        internal static void SetOperationPhaseJobFlag(SP_DataGridView dgvOperations, Project_Table projectTable)
        {
            if (dgvOperations.CurrentRow.DataBoundItem != null)
            {
                if (projectTable != null && projectTable.Count > 0)
                {
                    var phaseAndJobEnabled = false;
                    var item = (OperationViewModel)dgvOperations.CurrentRow.DataBoundItem;
                    int? projectId;
                    projectId = item.ProjectId;
                    // A null ProjectId makes this lifted comparison false, so the flag is set to
                    // false.
                    if (projectId > 0)
                    {
                        phaseAndJobEnabled = GetPhaseAndJobEnabledValue(projectTable, projectId.Value);
                    }
                    item.PhaseAndJobEnabled = phaseAndJobEnabled;
                }
            }
        }

        /// <summary>
        /// Chains two lookups. The project row gives CPY_ID, and the cached PHASE_JOB parameter row
        /// for that company gives PRM_N, converted to bool. For example, project 12 with CPY_ID 3
        /// reads the parameter row keyed 3. A missing project, a company id of 0 or less, or no
        /// parameter row all give false.
        /// </summary>
        internal static bool GetPhaseAndJobEnabledValue(Project_Table projectTable, int projectId)
        {
            var phaseAndJobEnabled = false;
            if (projectTable != null && projectTable.Count > 0)
            {
                var projectRow = projectTable.FindPrimaryKey(projectId);
                var projectCompanyId = projectRow != null ? projectRow.CPY_ID.ToInt32() : -1;
                if (projectCompanyId > 0)
                {
                    if (ParamPhaseTable != null && ParamPhaseTable.Count > 0)
                    {
                        var param = ParamPhaseTable.FindPrimaryKey(projectCompanyId);
                        phaseAndJobEnabled = param != null ? param.PRM_N.ToBoolean() : false;
                    }
                }
            }
            return phaseAndJobEnabled;
        }

        /// <summary>
        /// Fills each created search column's lookup table only while it is still null, so later
        /// calls do not reload it. Columns OperationsApi did not create are skipped. Each table is
        /// loaded from the distinct COM_ID values of the project rows, deduplicated by the HashSet,
        /// and passed to the factory.
        /// </summary>
        internal static void SetDrawingPhaseAndJobSPTable(Project_Table projectTable)
        {
            if (dgcDrawingName != null)
            {
                if (dgcDrawingName.SPTable == null)
                {
                    if (projectTable != null && projectTable.Count > 0)
                    {
                        dgcDrawingName.SPTable = Drawing_Factory.GetByProjectIds(new HashSet<int>(projectTable.Select(prj => prj.COM_ID.ToInt32())));
                    }
                }
            }

            if (dgcPhaseName != null)
            {
                if (dgcPhaseName.SPTable == null)
                {
                    if (projectTable != null && projectTable.Count > 0)
                    {
                        dgcPhaseName.SPTable = Phase_Factory.GetByProjectIds(new HashSet<int>(projectTable.Select(prj => prj.COM_ID.ToInt32())));
                    }
                }
            }

            if (dgcJobName != null)
            {
                if (dgcJobName.SPTable == null)
                {
                    if (projectTable != null && projectTable.Count > 0)
                    {
                        dgcJobName.SPTable = Job_Factory.GetByProjectIds(new HashSet<int>(projectTable.Select(prj => prj.COM_ID.ToInt32())));
                    }
                }
            }
        }

        #endregion
    }
}
