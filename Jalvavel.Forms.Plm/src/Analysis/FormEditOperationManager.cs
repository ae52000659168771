/*
 * Drives a dialog for entering or editing an operation: it sets up the form's search boxes and two
 * date pickers, exposes their selected keys and texts as properties, and decides when the dialog
 * may close with OK. The constructor prepares queries, required fields and layout, and Load copies
 * an existing OperationAppointment into the controls. HandleEvents and UnhandleEvents attach and
 * detach the same handlers. A project change clears the phase, job and drawing selections that
 * depend on it, and each of those boxes rebuilds its query on focus from the other current
 * selections. The OK handler combines required-field checks, a project-or-workstation rule and
 * both date validators.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.OperationType;
using NormeLin.Plm.Plan;
using Jalvavel.Forms.Data;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ValvoNia.Base.Module;

namespace Jalvavel.Forms.Plm.Analysis
{
    public sealed class FormEditOperationManager : FormBaseDialogManager<FormEditOperation>
    {
        /// <summary>
        /// Key of the selected project, read and written through the project search box; the
        /// handlers below treat a key whose ToInt32(0) is not above zero, including null, as no
        /// project chosen.
        /// </summary>
        public object ProjectId
        {
            get
            {
                return this.form.dbstbProject.ValeurCleInt;
            }
            set
            {
                this.form.dbstbProject.ValeurCleInt = value;
            }
        }

        public string ProjectName
        {
            get
            {
                // Blank or whitespace-only text yields null rather than an empty string, otherwise
                // the trimmed text; the workstation, phase, job and drawing name properties follow
                // the same rule.
                return string.IsNullOrWhiteSpace(this.form.dbstbProject.Text.ToTrim()) ? null : this.form.dbstbProject.Text.ToTrim();
            }
        }

        public object WsId
        {
            get
            {
                return this.form.dbstbWs.ValeurCleInt;
            }
            set
            {
                this.form.dbstbWs.ValeurCleInt = value;
            }
        }

        public string WsName
        {
            get
            {
                return string.IsNullOrWhiteSpace(this.form.dbstbWs.Text.ToTrim()) ? null : this.form.dbstbWs.Text.ToTrim();
            }
        }

        public object OperationTypeId
        {
            get
            {
                return this.form.dbstbOperation.ValeurCleInt;
            }
            set
            {
                this.form.dbstbOperation.ValeurCleInt = value;
            }
        }

        public object OperationTypeName
        {
            get
            {
                // Unlike the other name properties, this one relies on ToTrimNullable and is typed
                // object.
                return this.form.dbstbOperation.Text.ToTrimNullable();
            }
        }

        /// <summary>
        /// The operation type's planning flag as cached by ValideOperation; it stays false until
        /// that handler runs, and the handler is only attached when the production scheduling
        /// module is present.
        /// </summary>
        public object OperationProductionScheduling
        {
            get
            {
                return this.otyPlan;
            }
        }

        /// <summary>
        /// dtiDate is the start picker, aligned with lblStart in the constructor; when this is
        /// true, a null start date fails dtiDate_Validating, and ShowDialog shows the calendar
        /// clear button.
        /// </summary>
        public bool AllowEmptyState
        {
            get
            {
                return this.form.dtiDate.AllowEmptyState;
            }
            set
            {
                this.form.dtiDate.AllowEmptyState = value;
            }
        }

        /// <summary>
        /// Same as AllowEmptyState, but for dtiDate1, the end picker.
        /// </summary>
        public bool AllowEmptyState1
        {
            get
            {
                return this.form.dtiDate1.AllowEmptyState;
            }
            set
            {
                this.form.dtiDate1.AllowEmptyState = value;
            }
        }

        public object ValueObject
        {
            get
            {
                return this.form.dtiDate.ValueObject;
            }
            set
            {
                this.form.dtiDate.ValueObject = value;
            }
        }

        public object ValueObject1
        {
            get
            {
                return this.form.dtiDate1.ValueObject;
            }
            set
            {
                this.form.dtiDate1.ValueObject = value;
            }
        }

        /// <summary>
        /// Upper bound for both pickers, applied as exclusive: with MaxDate at 10:00, a value of
        /// 10:00 is rejected. Null disables the check.
        /// </summary>
        public DateTime? MaxDate
        {
            get
            {
                return this.maxDate;
            }
            set
            {
                this.maxDate = value;
            }
        }

        /// <summary>
        /// Lower bound for both pickers, applied as inclusive: with MinDate at 08:00, a value of
        /// 08:00 passes and 07:59 fails. Null disables the check.
        /// </summary>
        public DateTime? MinDate
        {
            get
            {
                return this.minDate;
            }
            set
            {
                this.minDate = value;
            }
        }

        public DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility DateTimeSelectorVisibility
        {
            get
            {
                return this.form.dtiDate.DateTimeSelectorVisibility;
            }
            set
            {
                // The setter writes both pickers but the getter reads only the start picker, so
                // the two stay in step only when changed through this property.
                this.form.dtiDate1.DateTimeSelectorVisibility = (this.form.dtiDate.DateTimeSelectorVisibility = value);
            }
        }

        public object PhaseId
        {
            get
            {
                return this.form.dbstbPhase.ValeurCleInt;
            }
        }

        public string PhaseName
        {
            get
            {
                return string.IsNullOrWhiteSpace(this.form.dbstbPhase.Text.ToTrim()) ? null : this.form.dbstbPhase.Text.ToTrim();
            }
        }

        public object JobId
        {
            get
            {
                return this.form.dbstbJob.ValeurCleInt;
            }
        }

        public string JobName
        {
            get
            {
                return string.IsNullOrWhiteSpace(this.form.dbstbJob.Text.ToTrim()) ? null : this.form.dbstbJob.Text.ToTrim();
            }
        }

        public object DrawingId
        {
            get
            {
                return this.form.dbstbDrawing.ValeurCleInt;
            }
        }

        public string DrawingName
        {
            get
            {
                return string.IsNullOrWhiteSpace(this.form.dbstbDrawing.Text.ToTrim()) ? null : this.form.dbstbDrawing.Text.ToTrim();
            }
        }

        /// <summary>
        /// Holds the last PRJ_COPLAN_MAN value read by ValideOperation; it is -1 until a selected
        /// project is found in the scheduling project table, and it is not reset when a later
        /// project is not found there.
        /// </summary>
        public int ComPlanManagementLevel
        {
            get
            {
                return this.complanManagementLevel;
            }
        }

        /// <summary>
        /// A null opeAppt opens the dialog empty; otherwise Load fills the controls from it. empId
        /// and cpyId scope the project and workstation queries.
        /// </summary>
        public FormEditOperationManager(int cpyId, int empId, OperationAppointment opeAppt = null)
        {
            this.fieldEmp = empId;
            this.providerError = new ElnoRa.ErrorProvider();
            this.champObligatoire = new ChampObligatoire();
            this.champObligatoire.ErrorProvider = this.providerError;
            // At first the operation type is the only required field; ValideOperation can later
            // add the drawing.
            this.champObligatoire.Add(new Control[]
            {
                this.form.dbstbOperation
            });
            this.form.dbstbOperation.ModeRequete = true;
            this.form.dbstbOperation.Requete = OperationType_Factory.GetQueryAllActive();
            this.operationTypes = OperationType_Factory.GetAll(null);
            // The projects table is loaded only when the module is present; ValideOperation, its
            // only reader, is attached under the same condition.
            if (this.HaveProductionScheduling)
            {
                this.projects = NormeLin.Base.Project.Project_Factory.GetProjectsWithProductionSchedulingLevel(cpyId, -1);
            }
            this.form.dbstbProject.Command = NormeLin.Base.Project.Project_Factory.GetCommandForOperation(empId, cpyId, false, false, null);
            // Project and workstation search through a prepared command, so the query string is
            // emptied; the phase, job and drawing boxes repeat this pattern when their commands
            // are built on focus.
            this.form.dbstbProject.Requete = string.Empty;
            this.form.dbstbProject.ModeRequete = true;
            this.form.dbstbWs.Command = NormeLin.Plm.Ws.Ws_Factory.GetCommandForOperationWs(empId, cpyId, false, false, false, true, null);
            this.form.dbstbWs.Requete = string.Empty;
            this.form.dbstbWs.ModeRequete = true;
            this.form.dtiDate.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.form.dtiDate.CustomFormat = string.Format("d/MM/yyyy HH:mm", Variables.Culture.DateTimeFormat.ShortDatePattern, Variables.Culture.DateTimeFormat.LongTimePattern);
            this.form.dtiDate1.Format = DevComponents.Editors.eDateTimePickerFormat.Custom;
            this.form.dtiDate1.CustomFormat = string.Format("d/MM/yyyy HH:mm", Variables.Culture.DateTimeFormat.ShortDatePattern, Variables.Culture.DateTimeFormat.LongTimePattern);
            // Makes Validating fire when focus leaves a picker, so the same validators used by the
            // OK handler also run as the user moves between fields.
            this.form.dtiDate.CausesValidation = true;
            this.form.dtiDate1.CausesValidation = true;
            this.opeAppt = opeAppt;
            // The drawing box stays disabled until a project is chosen, either in Load or through
            // ClearDrawing.
            this.form.dbstbDrawing.Enabled = false;
            // With phases on, the phase and job boxes are shown but disabled until a project is
            // chosen; the early return skips the relayout below.
            if (Param.bPhase)
            {
                this.form.lblPhase.Visible = true;
                this.form.lblJob.Visible = true;
                this.form.dbstbPhase.Visible = true;
                this.form.dbstbJob.Visible = true;
                this.form.dbstbPhase.Enabled = false;
                this.form.dbstbJob.Enabled = false;
                return;
            }
            this.form.lblPhase.Visible = false;
            this.form.lblJob.Visible = false;
            this.form.dbstbPhase.Visible = false;
            this.form.dbstbJob.Visible = false;
            // Without phases, the workstation and date rows move up into the slots of the hidden
            // phase and job rows. The order matters: lblStart and dtiDate are moved before lblEnd
            // and dtiDate1 are placed 30 pixels below them.
            this.form.lblWs.Top = this.form.lblPhase.Top;
            this.form.lblStart.Top = this.form.lblJob.Top;
            this.form.lblEnd.Top = this.form.lblStart.Top + 30;
            this.form.dbstbWs.Top = this.form.dbstbPhase.Top;
            this.form.dtiDate.Top = this.form.dbstbJob.Top;
            this.form.dtiDate1.Top = this.form.dtiDate.Top + 30;
        }

        public override void Load()
        {
            // The base load runs first; the controls are then filled only when an appointment was
            // supplied.
            base.Load();
            if (this.opeAppt != null)
            {
                this.form.dbstbOperation.ValeurCleInt = this.opeAppt.OperationTypeId;
                this.form.dtiDate1.ValueObject = this.opeAppt.EndTime;
                this.form.dbstbWs.ValeurCleInt = this.opeAppt.WsId;
                this.form.dtiDate.ValueObject = this.opeAppt.StartTime;
                this.form.dbstbProject.ValeurCleInt = this.opeAppt.ProjectId;
                // Phase and job are assigned after the project, so a clear triggered by the
                // project change through dbstbProject_PropertyChanged, if that handler is attached
                // by then, cannot wipe them.
                if (Param.bPhase)
                {
                    this.form.dbstbPhase.ValeurCleInt = this.opeAppt.PhaseId;
                    this.form.dbstbPhase.Enabled = (this.form.dbstbProject.ValeurCleInt.ToInt32(0) > 0);
                    this.form.dbstbJob.ValeurCleInt = this.opeAppt.JobId;
                    this.form.dbstbJob.Enabled = (this.form.dbstbProject.ValeurCleInt.ToInt32(0) > 0);
                }
                // The drawing value is not taken from the appointment; only its enabled state
                // follows the project, as in ClearDrawing.
                this.form.dbstbDrawing.Enabled = (this.form.dbstbProject.ValeurCleInt.ToInt32(0) > 0);
            }
        }

        public override DialogResult ShowDialog()
        {
            // Read at show time, so an AllowEmptyState set after construction still controls
            // whether the calendar offers a clear button.
            this.form.dtiDate.MonthCalendar.ClearButtonVisible = this.form.dtiDate.AllowEmptyState;
            this.form.dtiDate1.MonthCalendar.ClearButtonVisible = this.form.dtiDate1.AllowEmptyState;
            return base.ShowDialog();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.form.btnOk.Click += new EventHandler(this.form_btnOk_Click);
            this.form.dtiDate.Validating += new CancelEventHandler(this.dtiDate_Validating);
            this.form.dtiDate1.Validating += new CancelEventHandler(this.dtiDate1_Validating);
            this.form.btnCancel.Click += new EventHandler(this.form_btnCancel_Click);
            this.form.KeyDown += new KeyEventHandler(this.form_KeyDown);
            // HaveProductionScheduling is fixed when the instance is created, so UnhandleEvents
            // sees the same value and removes exactly the KeySelected handlers added here; keep
            // both lists in step when adding handlers.
            if (this.HaveProductionScheduling)
            {
                this.form.dbstbOperation.KeySelected += new DBSearchTextBox.KeySelectedEventHandler(this.ValideOperation);
                this.form.dbstbProject.KeySelected += new DBSearchTextBox.KeySelectedEventHandler(this.ValideOperation);
            }
            this.form.dbstbProject.PropertyChanged += new PropertyChangedEventHandler(this.dbstbProject_PropertyChanged);
            this.form.dbstbDrawing.PropertyChanged += new PropertyChangedEventHandler(this.dbstbDrawing_PropertyChanged);
            this.form.dbstbPhase.Enter += new EventHandler(this.LoadCommandPhase);
            this.form.dbstbDrawing.Enter += new EventHandler(this.LoadCommandDrawing);
            this.form.dbstbJob.Enter += new EventHandler(this.LoadCommandJob);
        }

        private void dbstbProject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new project text makes the dependent selections stale, because phase, job and
            // drawing queries are all filtered by project.
            if (e.PropertyName == "BindingText")
            {
                this.ClearPhaseAndJob();
                this.ClearDrawing();
            }
        }

        private void dbstbDrawing_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A drawing change clears phase and job only; the project stays as chosen.
            if (e.PropertyName == "BindingText")
            {
                this.ClearPhaseAndJob();
            }
        }

        /// <summary>
        /// Works only once an operation type key is set. It caches the type's planning flag
        /// (unchanged if the type is not found) and makes the drawing required only when that flag
        /// is true and the selected project's PRJ_COPLAN_MAN equals 1. Example: flag true and level
        /// 1 makes operation and drawing required; flag true and level 2 resets the list to the
        /// operation alone.
        /// </summary>
        private void ValideOperation(object sender, EventArgs e)
        {
            if (this.form.dbstbOperation.ValeurCleInt.ToInt32(-1) != -1)
            {
                int id = this.form.dbstbProject.ValeurCleInt.ToInt32(-1);
                bool bolValid = false;
                OperationType_Row operationType = this.operationTypes.FindPrimaryKey(new object[]
                {
                    this.form.dbstbOperation.ValeurCleInt.ToInt32(0)
                });
                if (operationType != null)
                {
                    this.otyPlan = operationType.OTY_PLAN.ToBoolean(false);
                }
                if (id > 0)
                {
                    DataRow dataRow = this.projects.Rows.Find(id);
                    if (dataRow != null)
                    {
                        this.complanManagementLevel = dataRow["PRJ_COPLAN_MAN"].ToInt32(-1);
                        bolValid = (dataRow["PRJ_COPLAN_MAN"].ToInt32(-1) == 1 && this.otyPlan);
                    }
                }
                if (this.otyPlan && bolValid)
                {
                    this.champObligatoire.Add(new Control[]
                    {
                        this.form.dbstbOperation,
                        this.form.dbstbDrawing
                    });
                    return;
                }
                // Clearing before re-adding drops a drawing requirement set by an earlier
                // selection, and the drawing's error marker is removed so it does not linger.
                this.champObligatoire.Clear();
                this.champObligatoire.Add(new Control[]
                {
                    this.form.dbstbOperation
                });
                this.providerError.SetError(this.form.dbstbDrawing, null);
            }
        }

        /// <summary>
        /// Rebuilt on every entry so the phase list follows the current project, drawing and job;
        /// an empty selection is passed as -1.
        /// </summary>
        private void LoadCommandPhase(object sender, EventArgs e)
        {
            int projectId = ObjectExtensions.ToInt32(this.Form.dbstbProject.ValeurCleInt, -1);
            int drawingId = ObjectExtensions.ToInt32(this.form.dbstbDrawing.ValeurCleInt, -1);
            int jobId = ObjectExtensions.ToInt32(this.form.dbstbJob.ValeurCleInt, -1);
            this.form.dbstbPhase.Command = NormeLin.Plm.Phase.Phase_Factory.GetCommandByProjectId(projectId, drawingId, jobId, false, null);
            this.form.dbstbPhase.Requete = string.Empty;
            this.form.dbstbPhase.ModeRequete = true;
        }

        /// <summary>
        /// Same as LoadCommandPhase, but for jobs, filtered by project, drawing and phase.
        /// </summary>
        private void LoadCommandJob(object sender, EventArgs e)
        {
            int projectId = ObjectExtensions.ToInt32(this.Form.dbstbProject.ValeurCleInt, -1);
            int drawingId = ObjectExtensions.ToInt32(this.form.dbstbDrawing.ValeurCleInt, -1);
            int phaseId = ObjectExtensions.ToInt32(this.form.dbstbPhase.ValeurCleInt, -1);
            this.form.dbstbJob.Command = NormeLin.Plm.Job.Job_Factory.GetCommandByProjectId(projectId, drawingId, phaseId, false, null);
            this.form.dbstbJob.Requete = string.Empty;
            this.form.dbstbJob.ModeRequete = true;
        }

        /// <summary>
        /// Drawings are filtered by the current company as well as by the selected project, phase
        /// and job.
        /// </summary>
        private void LoadCommandDrawing(object sender, EventArgs e)
        {
            int projectId = ObjectExtensions.ToInt32(this.Form.dbstbProject.ValeurCleInt, -1);
            int phaseId = ObjectExtensions.ToInt32(this.form.dbstbPhase.ValeurCleInt, -1);
            int jobId = ObjectExtensions.ToInt32(this.form.dbstbJob.ValeurCleInt, -1);
            this.form.dbstbDrawing.Command = NormeLin.Plm.Drawing.Drawing_Factory.GetCommandByProjectId(CurrentCompany.ID, projectId, false, phaseId, jobId, null);
            this.form.dbstbDrawing.Requete = string.Empty;
            this.form.dbstbDrawing.ModeRequete = true;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.form.btnOk.Click -= new EventHandler(this.form_btnOk_Click);
            this.form.dtiDate.Validating -= new CancelEventHandler(this.dtiDate_Validating);
            this.form.dtiDate1.Validating -= new CancelEventHandler(this.dtiDate1_Validating);
            this.form.btnCancel.Click -= new EventHandler(this.form_btnCancel_Click);
            this.form.KeyDown -= new KeyEventHandler(this.form_KeyDown);
            if (this.HaveProductionScheduling)
            {
                this.form.dbstbOperation.KeySelected -= new DBSearchTextBox.KeySelectedEventHandler(this.ValideOperation);
                this.form.dbstbProject.KeySelected -= new DBSearchTextBox.KeySelectedEventHandler(this.ValideOperation);
            }
            this.form.dbstbProject.PropertyChanged -= new PropertyChangedEventHandler(this.dbstbProject_PropertyChanged);
            this.form.dbstbDrawing.PropertyChanged -= new PropertyChangedEventHandler(this.dbstbDrawing_PropertyChanged);
            this.form.dbstbPhase.Enter -= new EventHandler(this.LoadCommandPhase);
            this.form.dbstbDrawing.Enter -= new EventHandler(this.LoadCommandDrawing);
            this.form.dbstbJob.Enter -= new EventHandler(this.LoadCommandJob);
        }

        /// <summary>
        /// Both values are emptied; each box is enabled only when a project key above zero is set.
        /// Example: a cleared project leaves a null key, ToInt32(0) gives 0, and both boxes become
        /// disabled.
        /// </summary>
        private void ClearPhaseAndJob()
        {
            this.form.dbstbPhase.ValeurCleInt = null;
            this.form.dbstbPhase.Enabled = (this.Form.dbstbProject.ValeurCleInt.ToInt32(0) > 0);
            this.form.dbstbJob.Enabled = (this.Form.dbstbProject.ValeurCleInt.ToInt32(0) > 0);
            this.form.dbstbJob.ValeurCleInt = null;
        }

        /// <summary>
        /// Same as ClearPhaseAndJob, but for the drawing box.
        /// </summary>
        private void ClearDrawing()
        {
            this.form.dbstbDrawing.ValeurCleInt = null;
            this.form.dbstbDrawing.Enabled = (this.Form.dbstbProject.ValeurCleInt.ToInt32(0) > 0);
        }

        private void form_btnOk_Click(object sender, EventArgs e)
        {
            // Without a project, any phase and job selection is dropped before the checks.
            if (this.Form.dbstbProject.ValeurCleInt.ToInt32(0) <= 0)
            {
                this.ClearPhaseAndJob();
            }
            CancelEventArgs tmp = new CancelEventArgs();
            // Marks the required fields that are missing on the shared error provider.
            this.champObligatoire.Verify(true);
            // At least one of project or workstation must be chosen; when both keys are 0 or less,
            // both boxes are flagged.
            if (ProjectId.ToInt32(0) <= 0 && WsId.ToInt32(0) <= 0)
            {
                this.providerError.SetError(this.form.dbstbProject, Traduction.TradWord("Champ Obligatoire"));
                this.providerError.SetError(this.form.dbstbWs, Traduction.TradWord("Champ Obligatoire"));
            }
            else
            {
                this.providerError.SetError(this.form.dbstbProject, null);
                this.providerError.SetError(this.form.dbstbWs, null);
            }
            // Any required-field error stops here, before the date validators, which clear the
            // provider at their start and would otherwise erase these markers.
            if (this.providerError.HasError)
            {
                return;
            }
            // Both validators share tmp; the end date is checked only if the start date passed,
            // and OK is set only if both pass and the OK button is enabled.
            this.dtiDate_Validating(sender, tmp);
            if (!tmp.Cancel)
            {
                this.dtiDate1_Validating(sender, tmp);
                if (!tmp.Cancel && this.form.btnOk.Enabled)
                {
                    this.Form.DialogResult = DialogResult.OK;
                }
            }
        }

        private void form_btnCancel_Click(object sender, EventArgs e)
        {
            // The enabled check also covers the Escape key, which raises this click without
            // checking.
            if (this.form.btnCancel.Enabled)
            {
                this.Form.DialogResult = DialogResult.Cancel;
            }
        }

        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter behaves like clicking OK, but only while the OK button is enabled.
            if (e.KeyData == Keys.Return)
            {
                if (this.form.btnOk.Enabled)
                {
                    this.form.btnOk.RaiseClick();
                }
            }
            else if (e.KeyData == Keys.Escape)
            {
                this.form.btnCancel.RaiseClick();
            }
        }

        /// <summary>
        /// Clears the provider first so an older message does not remain. A null start date fails
        /// when AllowEmptyState is true; a set date fails when it is at or after MaxDate or before
        /// MinDate. The first failing check sets the error and cancels.
        /// </summary>
        private void dtiDate_Validating(object sender, CancelEventArgs e)
        {
            this.providerError.Clear();
            if (this.form.dtiDate.AllowEmptyState && this.form.dtiDate.ValueObject == null)
            {
                this.providerError.SetError(this.form.dtiDate, Traduction.TradWord("La date d'attente doit être située sur le planning de production."));
                e.Cancel = true;
                return;
            }
            if (this.form.dtiDate.ValueObject != null && this.MaxDate != null && this.MaxDate.Value <= (DateTime)this.form.dtiDate.ValueObject)
            {
                this.providerError.SetError(this.form.dtiDate, Traduction.TradWord("La date d'attente doit être située sur le planning de production."));
                e.Cancel = true;
                return;
            }
            if (this.form.dtiDate.ValueObject != null && this.MinDate != null && this.MinDate.Value > (DateTime)this.form.dtiDate.ValueObject)
            {
                this.providerError.SetError(this.form.dtiDate, Traduction.TradWord("La date d'attente doit être située sur le planning de production."));
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Same checks as dtiDate_Validating for the end picker, plus an ordering rule: an end date
        /// before the start date fails, while equal dates pass. Example: start 09:00 and end 08:30
        /// fails; both at 09:00 passes.
        /// </summary>
        private void dtiDate1_Validating(object sender, CancelEventArgs e)
        {
            this.providerError.Clear();
            if (this.form.dtiDate1.AllowEmptyState && this.form.dtiDate1.ValueObject == null)
            {
                this.providerError.SetError(this.form.dtiDate1, Traduction.TradWord("La date d'attente doit être renseignée."));
                e.Cancel = true;
                return;
            }
            if (this.form.dtiDate1.ValueObject != null && this.MaxDate != null && this.MaxDate.Value <= (DateTime)this.form.dtiDate1.ValueObject)
            {
                this.providerError.SetError(this.form.dtiDate1, Traduction.TradWord("La date d'attente doit être renseignée."));
                e.Cancel = true;
                return;
            }
            if (this.form.dtiDate1.ValueObject != null && this.MinDate != null && this.MinDate.Value > (DateTime)this.form.dtiDate1.ValueObject)
            {
                this.providerError.SetError(this.form.dtiDate1, Traduction.TradWord("La date d'attente doit être renseignée."));
                e.Cancel = true;
                return;
            }
            if (this.form.dtiDate1.ValueObject != null && this.form.dtiDate.ValueObject != null && (DateTime)this.form.dtiDate.ValueObject > (DateTime)this.form.dtiDate1.ValueObject)
            {
                this.providerError.SetError(this.form.dtiDate1, Traduction.TradWord("L'attribut \"Date de fin\" doit être inférieure ou égale à celui \"Date de début\""));
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Writes the text to the form's message area.
        /// </summary>
        public void SetMessage(string text)
        {
            this.form.wbMessage.Text = text;
        }

        /// <summary>
        /// Shared by the required-field list, the project-or-workstation rule and both date
        /// validators; the OK handler reads its HasError.
        /// </summary>
        private ElnoRa.ErrorProvider providerError;

        private DateTime? minDate;

        private DateTime? maxDate;

        private ChampObligatoire champObligatoire;

        private OperationAppointment opeAppt;

        /// <summary>
        /// Cached by ValideOperation from the selected operation type and exposed through
        /// OperationProductionScheduling.
        /// </summary>
        private bool otyPlan;

        /// <summary>
        /// All operation types, loaded once in the constructor so ValideOperation can look one up
        /// by key.
        /// </summary>
        private OperationType_Table operationTypes;

        /// <summary>
        /// Projects with their scheduling level; null unless the production scheduling module is
        /// present.
        /// </summary>
        private SP_DataTable projects;

        private int fieldEmp = -1;

        private int complanManagementLevel = -1;

        /// <summary>
        /// Field initializers run before the constructor body, so this value is already set when
        /// the constructor checks it.
        /// </summary>
        private bool HaveProductionScheduling = ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionScheduling); 
    }
}
