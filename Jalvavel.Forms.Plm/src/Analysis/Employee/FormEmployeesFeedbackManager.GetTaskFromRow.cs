/*
 * Turns operation rows and feedback records for the selected employee into calendar appointments,
 * and loads the employee, mood, activity and operation data for the form. GetTaskFromRow builds
 * one appointment from an operation row, and LoadFeedback adds feedback records to the shared
 * calendarModel. The loading handlers fetch tables for element.ID over the period toolbar's date
 * range and apply the incoming filter. The load cycle disables the controls in
 * VerticalToolBar_BeginLoadDataAuto, and InitFilter re-enables them once the data sources arrive.
 * InitFilter then stores the loaded tables, fills the lookup columns and finally refreshes the
 * feedback scheduler.
 */
using DevComponents.DotNetBar;
using DevComponents.Schedule.Model;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Base.EmployeeMood;
using NormeLin.Base.Operation;
using NormeLin.Base.Project;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.EmployeeActivity;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Job;
using NormeLin.Plm.Phase;
using NormeLin.Plm.Plan;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using static ValvoNia.Base.Traduction;
using OpeType = NormeLin.Base.OperationType;
using CEC = NormeLin.Plm.Plan.CalendarEventColor.CalendarEventColorName;
using CalendarEventColor = NormeLin.Plm.Plan.CalendarEventColor;

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    public sealed partial class FormEmployeesFeedbackManager : FormStandardManager<FormEmployeesFeedback>
    {
        #region Private Methods

        /// <summary>
        /// retourne la "tache" associée à cette opération
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="tasksOnly"></param>
        /// <returns></returns>
        private OperationAppointment GetTaskFromRow(Operation_Row operation, bool tasksOnly)
        {
            List<string> elements = new List<string>();
            string projectLabel;
            string phaseAndJobLabel;
            // The appointment starts at the operation start date; EndDate stays null unless the
            // row has an end date.
            DateTime BeginDate = operation.OPE_DAT_STA.ToDateTime(true);
            DateTime? EndDate = null;
            string tpoLabel = null;
            // The pending colour is the default, which the end-date branches and the activity-type
            // check below may replace.
            CEC couleur = CEC.OperationPending;
            int activityType = operation.OTY_ID.ToInt32();
            if (!operation.OPE_DAT_END.IsNullOrDbNull())
            {
                EndDate = operation.OPE_DAT_END.ToDateTime(true);
                if (operation.OPE_VAL.ToEnumType<OperationStatus>(OperationStatus.Pending) == OperationStatus.Pending)
                {
                    tpoLabel += TradWord("Terminé");
                    couleur = CEC.OperationDone;
                }
            }
            else
            {
                // An operation with no end date keeps a null EndDate and is labelled with the
                // translated word for stopped.
                couleur = CEC.OpePlpTerminee;
                tpoLabel += TradWord("Arretée");
            }
            // This check runs after the end-date branches, so the time-dispatch activity type
            // always shows the production-break colour, whatever its status.
            if (activityType == Param.AnalysisTimeDispatchOpeId)
            {
                couleur = CEC.ProductionBreak;
            }
            // EmpName comes from the currently selected employee (element), not from the row, so
            // every appointment built during one load carries the same name.
            var item = new OperationAppointment(BeginDate, EndDate)
            {
                Status = operation.OPE_VAL.ToEnumType<OperationStatus>(OperationStatus.Pending),
                OperationTypeId = activityType,
                ProjectName = operation.COM_NAM.ToTrimNullable(),
                WsId = operation.WS_ID.ToInt32Nullable(),
                Duration = operation.OPE_DUR.ToInt32(0),
                WsName = operation.WS_NAM.ToTrimNullable(),
                Id = operation.OPE_ID.ToInt32(),
                ProjectId = operation.COM_ID.ToInt32Nullable(),
                Label = operation.OTY_NAM.ToTrim(),
                Color = couleur,
                EmpId = operation.EMP_ID.ToInt32(),
                EmpName = element.Name,
            };
            // The project name starts the label; with phases enabled, a non-blank phase/job label
            // is appended in brackets, e.g. project "Alpha" with phase/job label "Ph1" gives
            // "Alpha [Ph1]".
            projectLabel = item.ProjectName;
            if (Param.bPhase)
            {
                // Phase and job fields are filled only when Param.bPhase is set; otherwise they
                // keep their defaults and GetPhaseAndJobLabel is not called.
                item.PhaseId = operation.FAS_ID.ToInt32Nullable();
                item.PhaseName = operation.FAS_NAM.ToTrimNullable();
                item.JobId = operation.JOB_ID.ToInt32Nullable();
                item.JobName = operation.JOB_NAM.ToTrimNullable();
                phaseAndJobLabel = item.GetPhaseAndJobLabel();
                if (!string.IsNullOrWhiteSpace(phaseAndJobLabel))
                    projectLabel += $" [{phaseAndJobLabel}]";
            }

            #region Activité complétée / Remarque - détails ...
            // Project label, workstation name and status word are joined in that order, and null
            // or blank parts are dropped. For example, "Alpha [Ph1]", a null workstation and
            // "Terminé" give "Alpha [Ph1]", the CstSchedule.CJ separator, then "Terminé".
            elements.AddRange(new[] { projectLabel, item.WsName, tpoLabel });
            item.Elements = string.Join($" {CstSchedule.CJ} ",
                                               elements.Where(inf => !string.IsNullOrWhiteSpace(inf)));

            #endregion Activité complétée / Remarque - détails ...

            // In task mode the appointment is also converted and added to the shared calendarModel
            // when the conversion returns a task; the item is returned in either case.
            if (tasksOnly)
            {
                var task = CalendarEventColor.CalendarEventColorUtil.GetTaskFromRow(item);
                if (task != null)
                    calendarModel.Appointments.Add(task);
            }

            return item;
        }

        private void LoadFeedback(DateTime startDate, DateTime endDate)
        {

            // The reader covers the current company, the requested date range and the selected
            // employee, and the using block disposes it once all rows are read.
            using (var reader = FeedbackFbkCsl_Factory.GetReaderForCurrentActionPlan(r_cpyid,
                                                                                     startDate, endDate, element.ID))
            {
                while (reader.Read())
                {
                    var val = CalendarEventColor.CalendarEventColorName.None;
                    int fbkId = reader["FBK_ID"].ToInt32(0);
                    string fbkStt = reader["FBK_STT"].ToString().Trim();
                    string fbkHap = reader["FBK_HAP"].ToString().Trim();
                    string OperationType = "";
                    string EventDescription = reader["FBK_CMT"].ToString().Trim();
                    DateTime startTime = reader["FBK_DAT_STA"].ToDateTime(true);
                    DateTime endTime = reader["FBK_DAT_END"].ToDateTime(true);
                    // An end date equal to DateTime.MinValue marks an open feedback. A status of
                    // "MANQUEMENT" gives the shortfall label with the pending-action colour, and
                    // any other status gives the interruption label with the break colour.
                    if (endTime.Equals(DateTime.MinValue))
                    {
                        OperationType = fbkStt == "MANQUEMENT" ? TradWord("Manquement") : TradWord("Interruption");
                        val = fbkStt == "MANQUEMENT" ? CalendarEventColor.CalendarEventColorName.ActionPending : CalendarEventColor.CalendarEventColorName.ActionBreak;
                        // An open feedback is drawn from its start up to now at the earliest: a
                        // start at 08:00 read at 10:30 ends at 10:30, while a start later than now
                        // ends at the start itself.
                        endTime = reader["FBK_DAT_STA"].ToDateTime(true);
                        if (endTime < DateTime.Now) endTime = DateTime.Now;
                    }
                    else OperationType = TradWord("Action immédiate");

                    string Elements = reader["FAC_NAM"].ToString().Trim();

                    // Closed feedback keeps the None colour and the immediate-action label; the
                    // feedback id is passed both as an integer and as its raw string form.
                    CalendarEventColor.CalendarEventColorUtil.AddTaskFromRow(fbkId, calendarModel, fbkHap, startTime, endTime, reader["FBK_ID"].ToString(), val, ResourceType.ActionSolrozo, Elements, OperationType, false);
                }
            }
        }

        #endregion

        #region Vertical_ToolBar

        private void VerticalToolBar_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // The controls stay disabled until InitFilter runs at the end of the automatic load.
            SetControlsEnabled(false);
        }

        #endregion

        #region Operation

        private void Operation_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // The mood rows for the selected employee and toolbar period get the incoming filter;
            // a null table is passed on to e.DataSource unchanged.
            var dt = EmployeeMood_Factory.GetMoodByEmployeeAndDateRange(element.ID, Form.periodToolBar1.StartDate, Form.periodToolBar1.EndDate);
            if (dt != null)
                dt.Filter = e.Filter.Value;//si l'on pas met le filtre à la datasource
            e.DataSource = dt;
        }

        #endregion

        #region EmployeeActivity

        private void EmployeeActivity_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // The personal schedule is reloaded before the activity table is fetched for the same
            // employee and period.
            LoadMySchedule();

            var dt = EmployeeActivity_Factory.GetEmployeeActivity(element.ID, Form.periodToolBar1.StartDate, Form.periodToolBar1.EndDate);
            if (dt != null)
                dt.Filter = e.Filter.Value;//si l'on pas met le filtre à la datasource
            e.DataSource = dt;
        }

        #endregion

        #region Load_Employee

        private void gridEmployee_SelectionChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Each change of selected employee row reloads that employee's operations.
            LoadOperationByEmployee();
        }

        private void Employee_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            var dt = Employee_Factory.GetInformationForAnalysis_2(r_cpyid, element.ID,
                Form.periodToolBar1.StartDate, Form.periodToolBar1.EndDate);
            if (dt != null)
                dt.Filter = e.Filter.Value;//si l'on pas met le filtre à la datasource
            e.DataSource = dt;
        }

        /// <summary>
        /// Initialisation des Filtres
        /// </summary>
        private void InitFilter(object sender, LoadDataAutoCompletedExEventArgs e)
        {
            // A null or empty error list counts as success, because a null count makes the
            // comparison false.
            if (!(e.Errors?.Count > 0))
            {
                var dt = e.DataSources;
                if (dt?.Count > 0)
                {
                    object cur = null;

                    // The data sources are looked up by the names of the fields they fill, so the
                    // keys must match those field names. A missing key or a table of another type
                    // leaves the field null.
                    dt.TryGetValue(nameof(mdtTaskEmpMood), out cur);
                    mdtTaskEmpMood = cur as EmployeeMood_Table;

                    cur = null;
                    dt.TryGetValue(nameof(mdtLogedActivities), out cur);
                    mdtLogedActivities = cur as EmployeeActivity_Table;
                    SetSelectedIndexChanged(false);

                    cur = null;
                    dt.TryGetValue(nameof(mdtOperation), out cur);
                    mdtOperation = cur as Operation_Table;
                    SetValueChanged(false);

                    if (operationTypeColumn != null)
                    {
                        // Each lookup column is filled only if it exists; the operation-type
                        // column gets only the active types.
                        operationTypes = OpeType.OperationType_Factory.GetAllActive();
                        operationTypeColumn.SPTable = operationTypes;
                    }

                    if (companyColumn != null)
                    {
                        // projects holds the projects linked to this employee's operations, while
                        // the company column lists every project of the company.
                        projects = Project_Factory.GetProjectForOperations(element.ID, r_cpyid);
                        companyColumn.SPTable = Project_Factory.GetByCpyId(r_cpyid, true);
                    }

                    if (wsColumn != null)
                    {
                        workstations = Ws_Factory.GetByEmployeeIdAndCompanyId(element.ID, r_cpyid);
                        wsColumn.SPTable = workstations;
                    }

                    // Phases, jobs and drawings are all read for the same set of project ids from
                    // projects; the HashSet removes duplicate ids.
                    if (phaseColumn != null)
                        phaseColumn.SPTable = Phase_Factory.GetByProjectIds(
                            new HashSet<int>(projects.Select(prj => prj.COM_ID.ToInt32(0))));

                    if (jobColumn != null)
                        jobColumn.SPTable = Job_Factory.GetByProjectIds(
                            new HashSet<int>(projects.Select(prj => prj.COM_ID.ToInt32(0))));

                    if (drawingColumn != null)
                        drawingColumn.SPTable = Drawing_Factory.GetByProjectIds(
                            new HashSet<int>(projects.Select(prj => prj.COM_ID.ToInt32(0))));
                }
            }
            else
            {
                // All load errors are shown together in one AggregateException message.
                ElnoRa.Data.MessageBox.Show(new AggregateException(e.Errors.ToArray()));
            }
            // Controls are re-enabled and the feedback scheduler is reloaded on both the success
            // and the error path.
            SetControlsEnabled(true);
            LoadSchedulerFeedback();
        }

        #endregion
    }
}
