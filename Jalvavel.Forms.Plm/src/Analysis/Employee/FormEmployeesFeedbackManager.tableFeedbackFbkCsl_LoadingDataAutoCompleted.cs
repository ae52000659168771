/*
 * Handles table loading, row events and operation editing for the employee feedback manager form.
 * When the feedback table finishes loading, the previous table is removed from SpDatabase and the
 * new one registered, with a delete hook that collects deleted ids in deletedCheckingIds.
 * Operations are created or edited through a FormEditOperationManager dialog for the employee
 * current in bsEmployee, and the dialog values are written into the operations table and, on edit,
 * into the calendar appointment. After an inserted operation is saved, the appointment holding its
 * temporary id is given the id from the database, which later edits need to find the row.
 */
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Base.Operation;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Plan;
using Jalvavel.Forms.Data;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.Schedule.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CalendarEventColor = NormeLin.Plm.Plan.CalendarEventColor;

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    public sealed partial class FormEmployeesFeedbackManager : FormStandardManager<FormEmployeesFeedback>
    {
        /// <summary>
        /// Swaps in the newly loaded feedback table. The old table is detached and removed first,
        /// so the delete handler is never attached twice and SpDatabase never keeps a table that is
        /// no longer shown.
        /// </summary>
        private void tableFeedbackFbkCsl_LoadingDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (feedbackFbkCsl is not null)
            {
                feedbackFbkCsl.OnBeforeDeleteRow -= TableFeedbackFbkCsl_OnBeforeDeleteRow;
                SpDatabase.Remove(feedbackFbkCsl);
                feedbackFbkCsl = null;
            }

            // On error feedbackFbkCsl stays null, but the notification and view update below still
            // run.
            if (e.Error is not null)
                ElnoRa.Data.MessageBox.Show(e.Error);
            else
            {
                feedbackFbkCsl = e.DataSource as FeedbackFbkCsl_Table;
                SpDatabase.Add(feedbackFbkCsl);
                feedbackFbkCsl.OnBeforeDeleteRow += TableFeedbackFbkCsl_OnBeforeDeleteRow;
            }
            ErasingFeedbackNotification(true);
            UpdateFeedbackFbkCslView();
            // Loading does not force focus onto the grid.
            e.ForceGridFocus = false;
        }
        /// <summary>
        /// Collects the CHJ_ID of each feedback row about to be deleted. Rows of any other type add
        /// nothing.
        /// </summary>
        private void TableFeedbackFbkCsl_OnBeforeDeleteRow(object sender, SPDeleteRowEventArgs e)
        {
            if (e.Row is FeedbackFbkCsl_Row row)
            {
                if (row is FeedbackFbkCsl_Row feedback)
                    deletedCheckingIds.Add(feedback.CHJ_ID.ToInt32());
            }
        }

        /// <summary>
        /// Acts only while the calendar tab is selected and holds appointments. A changed key whose
        /// original value is zero or less marks a temporary id replaced by the database. For
        /// example, original -3 and current 1542: the appointment whose tag id is -3 gets 1542 on
        /// both the tag and the appointment, so EditOperation can later find the row by
        /// appointment.Id.
        /// </summary>
        private void tableOperation_AfterInsertRowInDatabase(object sender, SPRowInsertInDatabaseEventArgs e)
        {
            if (base.Form.spTabStrip1.SelectedTab == base.Form.btnLevelCalendrier)
            {
                if (calendarModel.Appointments.Count > 0)
                {
                    int tempId = e.datarow[global::aps.aicm(527826), DataRowVersion.Original].ToInt32();
                    int newId = e.datarow[global::aps.aicm(527826), DataRowVersion.Current].ToInt32();
                    if (tempId != newId && tempId <= 0)
                    {
                        var ItemInserted = calendarModel.Appointments.FirstOrDefault(item =>
                        {
                            var appt = item.Tag as OperationAppointment;
                            return appt.Id == tempId;
                        });

                        if (ItemInserted != null)
                        {
                            (ItemInserted.Tag as NormeLin.Plm.Plan.OperationAppointment).Id = newId;
                            ItemInserted.Id = newId;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Does nothing unless operations is still registered in SpDatabase. The insert handler is
        /// detached before the table is removed.
        /// </summary>
        private void StopNotificationManaging()
        {
            if (operations is not null)
            {
                if (SpDatabase.Contains(operations))
                {
                    operations.OnAfterInsertRowInDatabase -= tableOperation_AfterInsertRowInDatabase; // on coupe l'evenement inutile
                    SpDatabase.Remove(operations);
                }
            }
        }

        /// <summary>
        /// Returns null when there is no current employee or the dialog is not confirmed. Otherwise
        /// it builds a row from the dialog values and adds it to operations through NewRow.
        /// </summary>
        private Operation_Row CreateOperation(DateTime dateTimeStart, DateTime? dateTimeEnd)
        {
            Operation_Row row = null;

            if (base.Form.bsEmployee is not null && base.Form.bsEmployee.Current is not null && base.Form.bsEmployee.Current is Employee_Row employee)
            {
                using var form = new FormEditOperationManager(r_cpyid, employee.EMP_ID.ToInt32(), null);
                form.Load();
                form.SetTitle(string.Empty);
                form.SetMessage(string.Format(ValvoNia.Base.Traduction.TradWord(global::aps.aicm(527833)), employee.EMP_NAME, employee.EMP_1ST_NAME));
                form.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Both;
                form.ValueObject = dateTimeStart;   // on affiche la date de début de l'appointment
                form.ValueObject1 = dateTimeEnd; // on affiche la date de fin seulement si il y a une date de fin
                form.AllowEmptyState = false;   // dans ce cas impossible de mettre une opé à blanc
                form.AllowEmptyState1 = true;   //dans ce cas il est possible d'avoir une opéara non terminée
                if (form.ShowDialog() ==  DialogResult.OK)
                {

                    // The start is required by the dialog, while the end may stay empty for an
                    // operation still running.
                    DateTime start = form.ValueObject.ToDateTime(true);
                    DateTime? end = form.ValueObject1.ToDateTimeNullable();

                    // OPE_VAL is 1 only when an end was entered, marking the operation as
                    // finished.
                    row = new Operation_Row(operations.GetTable())
                    {
                        EMP_ID = employee.EMP_ID.ToInt32(),
                        OTY_ID = form.OperationTypeId,
                        OTY_PLAN = form.OperationProductionScheduling,
                        EMP_NAME = employee.EMP_FULL_NAME.ToTrim(),
                        COM_ID = form.ProjectId,
                        OTY_NAM = form.OperationTypeName,
                        COM_NAM = form.ProjectName,
                        OPE_VAL = end.HasValue ? 1 : 0,
                    };
                    // The plan management level is copied only when the ProductionScheduling
                    // module is present and a project was chosen.
                    if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionScheduling))
                    {
                        if (!row.COM_ID.IsNullOrDbNull())
                            row.COM_PLAN_MGT_LVL = form.ComPlanManagementLevel;
                    }
                    row.WS_ID = form.WsId;
                    row.WS_NAM = form.WsName;
                    row.DWG_ID = form.DrawingId;
                    row.DWG_NAM = form.DrawingName;
                    // CAN_EDIT_DUR is 0 whenever function is null or lacks modification rights.
                    row.CAN_EDIT_DUR = function is not null && function.bModification ? 1 : 0;
                    // Phase and job fields are filled only when phases are enabled.
                    if (ValvoNia.Base.Param.bPhase)
                    {
                        row.FAS_ID = form.PhaseId;
                        row.FAS_NAM = form.PhaseName;
                        row.JOB_ID = form.JobId;
                        row.JOB_NAM = form.JobName;
                    }

                    row.OPE_DAT_STA = start;
                    if (end.HasValue)
                    {
                        row.OPE_DAT_END = end;
                        // Duration is stored in seconds. For example, 08:00 to 10:30 gives 9000.
                        // Without an end, OPE_DAT_END and OPE_DUR keep the row's defaults.
                        row.OPE_DUR = (end.ToDateTime(true) - start).TotalSeconds;
                    }

                    operations.NewRow(row);
                }
            }
            return row;
        }

        /// <summary>
        /// Throws on a null appointment. The dialog is prefilled from the appointment's tag. On OK,
        /// the values are written both to the operations row and to the appointment itself.
        /// </summary>
        private void EditOperation(DevComponents.Schedule.Model.Appointment appointment)
        {
            if (appointment is null)
                throw new ArgumentNullException(nameof(appointment));

            if (base.Form.bsEmployee is not null && base.Form.bsEmployee.Current is not null && base.Form.bsEmployee.Current is Employee_Row employee)
            {
                var operationAppointment = appointment.Tag as OperationAppointment;
                using var form = new FormEditOperationManager(r_cpyid, employee.EMP_ID.ToInt32(), operationAppointment);
                form.Load();
                form.SetTitle(string.Empty);
                form.SetMessage(string.Format(ValvoNia.Base.Traduction.TradWord(global::aps.aicm(527222)), employee.EMP_NAME, employee.EMP_1ST_NAME));
                form.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Both;
                form.ValueObject = operationAppointment.StartTime; // on affiche l'heure de début de l'appointment pour l'instant 
                form.ValueObject1 = operationAppointment.EndTime;
                form.AllowEmptyState = false;
                form.AllowEmptyState1 = true;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The lookup relies on appointment.Id matching the row key, which
                    // tableOperation_AfterInsertRowInDatabase keeps in step after inserts.
                    var row = operations.FindPrimaryKey(appointment.Id);
                    row.OTY_NAM = form.OperationTypeName;
                    row.OPE_DAT_STA = form.ValueObject;
                    appointment.StartTime = form.ValueObject.ToDateTime(true);
                    row.JOB_NAM = form.JobName;
                    row.FAS_ID = form.PhaseId;
                    row.OTY_ID = form.OperationTypeId;
                    row.COM_ID = form.ProjectId;
                    row.COM_NAM = form.ProjectName;
                    row.WS_NAM = form.WsName;
                    row.JOB_ID = form.JobId;
                    row.OPE_DAT_END = form.ValueObject1;
                    row.FAS_NAM = form.PhaseName;
                    row.WS_ID = form.WsId;

                    // An open operation is drawn with an end one second after its start, so
                    // 14:00:00 shows until 14:00:01, while the stored duration below is 0.
                    appointment.EndTime = form.ValueObject1.ToDateTimeNullable() ?? form.ValueObject.ToDateTime(true).AddSeconds(1);
                    if (form.ValueObject1 is not null)
                    {
                        row.OPE_DUR = (appointment.EndTime - appointment.StartTime).TotalSeconds;
                        row.OPE_VAL = 1;
                    }
                    else
                    {
                        row.OPE_DUR = 0;
                        row.OPE_VAL = 0;
                    }
                    // Open operations are shown with the tentative time marker and finished ones
                    // with the default marker.
                    if (form.ValueObject1.ToDateTimeNullable() is null)
                        appointment.TimeMarkedAs = DevComponents.Schedule.Model.Appointment.TimerMarkerTentative;
                    else
                        appointment.TimeMarkedAs = DevComponents.Schedule.Model.Appointment.TimerMarkerDefault;
                    // The tag is replaced by an object built from the updated row, so the next
                    // edit starts from the new values.
                    appointment.Tag = GetTaskFromRow(row, false);

                    CalendarEventColor.CalendarEventColorUtil.UpdateAppointment(appointment);
                }
            }
        }

        /// <summary>
        /// Only appointment senders open the edit dialog. Other senders are ignored.
        /// </summary>
        private void UcCalendar_DoubleClickAppointment(object sender, EventArgs e)
        {
            if (sender is DevComponents.Schedule.Model.Appointment appointment)
                EditOperation(appointment);
        }

        /// <summary>
        /// Supplies the operations data for element.ID over the period toolbar range and company.
        /// Filter is true only when function grants modification rights. A HistoData carrying the
        /// form name is attached when a table comes back.
        /// </summary>
        private void tableOperation_LoadingDataAutoCompleted(object sender, LoadingDataAutoEventArgs e)
        {
            Operation_Table table = null;
            bool Filter = function is not null && function.bModification ? true : false;

            table = Operation_Factory.GetOperationsFeedback(-1, element.ID, base.Form.periodToolBar1.StartDate, base.Form.periodToolBar1.EndDate, r_cpyid, Filter, null, false);

            if (table is not null)
            {
                table.HistoData = new HistoData();
                table.HistoData.Message = Form.Name;
            }

            e.DataSource = table;
        }

        /// <summary>
        /// Creates a new operation for the current employee. ForceUserToSave is called while Cancel
        /// is enabled, and the check is repeated so nothing is created if Cancel stays enabled
        /// afterwards.
        /// </summary>
        private void EditOperation()
        {
            if (base.Form.tsBtnCancel.Enabled)
                ForceUserToSave();

            if (base.Form.tsBtnCancel.Enabled == false)
            {
                // on vérifie la date de début de feedback mais on vérifie si elle est pas avant la date du jour
                DateTime dateTimeStart = DateTime.Now;
                // The start is now, unless the period begins in the future. In that case the
                // period's first day is combined with the current time of day. For example, a
                // period starting on the 10th, with now being the 9th at 15:42:07, gives the 10th
                // at 15:42:07.
                if (base.Form.periodToolBar1.StartDate > dateTimeStart)
                {
                    dateTimeStart = base.Form.periodToolBar1.StartDate;
                    ValvoNia.Base.Tools.DateTimeFunctions.ResetTime(ref dateTimeStart);
                    dateTimeStart = dateTimeStart.AddSeconds(DateTime.Now.Second);
                    dateTimeStart = dateTimeStart.AddMinutes(DateTime.Now.Minute);
                    dateTimeStart = dateTimeStart.AddHours(DateTime.Now.Hour);
                }

                // The default end is null, so the dialog opens with no end and the operation may
                // stay open.
                var row = CreateOperation(dateTimeStart, default);
                if (row is not null)
                    Form.employeeInformationControl1.UpdateOperationDockText();
            }
        }

        /// <summary>
        /// Binding to the type gives the binding source the table's columns without any rows.
        /// </summary>
        private void FeedbackFbkCsl_BindingSource_DataSourceChanged()
        {
           this.Form.bsBarFeedbackFbkCsl.DataSource = typeof(FeedbackFbkCsl_Table);
        }

        /// <summary>
        /// Same as for the bar binding source: the part binding source gets the table's columns
        /// without any rows.
        /// </summary>
        private void FeedbackFbkCsl_BindingSource_Part_DataSourceChanged()
        {
            this.Form.bsPartFeedbackFbkCsl.DataSource = typeof(FeedbackFbkCsl_Table);
        }
    }

}
