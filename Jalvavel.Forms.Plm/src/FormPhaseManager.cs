/*
 * Drives the edit form for one project phase. New builds a fresh phase row and Open loads an
 * existing one; either must run before AfterOpenAndNew, which binds table_PhaseWork and row_Phase
 * to the controls and registers the table with SpDatabase. When the ProductionScheduling module is
 * present and the project is planned at phase level, it also loads the phase's feedback type rows
 * into an editable grid. BeforeSave and AfterSave track feedback-related edits and lock state, and
 * BeforeClose removes unsaved rows, the insert handler and the locks. A caller may supply
 * PhaseTable to make the form edit that shared table instead of one it loads itself, which also
 * skips the visual locks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NormeLin.Base.Project;
using NormeLin.Plm.Phase;
using NormeLin.Base.Lock;
using Jalvavel.Forms;
using ValvoNia.Base;
using NormeLin.Plm.Feedback.Feedback_Type;
using ElnoRa.Data;
using ElnoRa.Graphics;
using NormeLin.Plm.Feedback;
using Jalvavel.Forms.Data;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Plm.ProjectScheduling;
using ValvoNia.Base.Module;
using NormeLin.Plm.Phase_Fbk_Typ;
using NormeLin.Plm;


namespace Jalvavel.Forms.Plm
{
    public class FormPhaseManager : FormStandardManager<FormPhase>
    {
        #region Members
        /// <summary>
        /// Loaded only when fbSpecializedFeedbackManagement is true; otherwise it stays null, so
        /// every phase-level planning check in this class is false.
        /// </summary>
        private Project_Row row_Project;
        /// <summary>
        /// The table actually edited and saved: either table_Phase itself or a table loaded by id
        /// in New or Open.
        /// </summary>
        private Phase_Table table_PhaseWork;
        /// <summary>
        /// Optional caller-supplied table; null means the form loads its own rows and also manages
        /// visual locks in DisplayStatus and BeforeClose.
        /// </summary>
        private Phase_Table table_Phase;
        private Phase_Row row_Phase;
        /// <summary>
        /// -1 means no project is fixed, and AdjustPhaseKeyFields treats it that way.
        /// </summary>
        private int m_selectedProject;
        private int m_selectedPhase;

        private Feedback_Type_Table table_FeedbackType;
        private Phase_Fbk_Typ_Table itable_PhaseFeedbackType;
        private FeedbackSchedulingView view_Feedback;
        /// <summary>
        /// Makes the weight and area query in tsGeneral_SelectedTabChanged run at most once per
        /// form instance.
        /// </summary>
        private bool m_haveBeenLoaded;
        /// <summary>
        /// Computed in AfterOpenAndNew once row_Project is known.
        /// </summary>
        private bool m_isProductionScheduling;
        private bool _phaseFeedbackTypeChanged;

        /// <summary>
        /// Evaluated once, when the instance is created.
        /// </summary>
        private bool fbSpecializedFeedbackManagement = ModuleManager.Manager.HaveModule(Features.ProductionScheduling);
        #endregion

        #region Constructors
        public FormPhaseManager()
            : base()
        {
            // Assigned through the fields, not the properties, so AdjustPhaseKeyFields does not
            // run from the constructor.
            m_selectedProject = -1;
            m_selectedPhase = -1;

            _phaseFeedbackTypeChanged = false;

            ChampObligatoire(form.tbPhase);

            // Both measurement boxes display their values in the unit taken from Param.Unite.
            form.tbmWeight.SP_Unite=Param.Unite;
            form.tbmArea.SP_Unite=Param.Unite;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Each assignment re-applies the rules for the key fields and the New button.
        /// </summary>
        public int SelectedProject
        {
            set
            {
                m_selectedProject = value;
                AdjustPhaseKeyFields();
            }
            get
            {
                return m_selectedProject;
            }
        }

        public int SelectedPhase
        {
            set
            {
                m_selectedPhase = value;
                AdjustPhaseKeyFields();
            }
            get
            {
                return m_selectedPhase;
            }
        }

        /// <summary>
        /// Takes effect only if set before New or Open, because those methods decide whether to use
        /// it.
        /// </summary>
        public Phase_Table PhaseTable
        {
            set
            {
                table_Phase = value;
            }
            get
            {
                return table_Phase;
            }
        }

        /// <summary>
        /// BeforeSave sets it when feedback type rows or FAS_FIN_PROD changed, and only this class
        /// can set it.
        /// </summary>
        public bool FlagPhaseFeedbackTypeChanged
        {
            private set
            {
                _phaseFeedbackTypeChanged = value;
            }
            get
            {
                return _phaseFeedbackTypeChanged;
            }
        }
        #endregion

        #region New
        /// <summary>
        /// Key1 is the project id and Nom the proposed phase name. GetById(-1) supplies a table to
        /// host the new row when no shared table is given.
        /// </summary>
        protected override void New(string Key1, string Nom)
        {
            if (table_Phase == null)
            {
                table_PhaseWork = Phase_Factory.GetById(-1);
            }
            else
            {
                table_PhaseWork = table_Phase;
            }
            // Convert.ToInt32 throws FormatException if Key1 is not numeric.
            if (this.fbSpecializedFeedbackManagement == true) row_Project = Project_Factory.GetById(Convert.ToInt32(Key1)).GetFirst();

            row_Phase = new Phase_Row(table_PhaseWork.GetTable());
            // The row must be added to the table before its fields are set, so that it is part of
            // what SpDatabase saves.
            table_PhaseWork.NewRow(row_Phase);
            // Cuts the name to the FAS_NAM column length from position 0 before it is assigned.
            Nom = ValvoNia.Base.Tools.StringFunctions.SP_Substring(Nom, 0, table_PhaseWork.FAS_NAM_LENGTH);
            row_Phase.FAS_NAM = Nom;
            // Links the new phase to the project given in Key1.
            row_Phase.COM_ID = Convert.ToInt32(Key1);
        }
        #endregion

        #region Open
        /// <summary>
        /// Opération d'ouverture (création ou chargement des tables)
        /// Clé1 -> identifiant du projet
        /// Clé2 -> identifiant de l'enregistrement phase
        /// </summary>
        /// <param name="Key1"></param>
        /// <param name="Key2"></param>
        protected override void Open(string Key1, string Key2)
        {
            if (this.fbSpecializedFeedbackManagement == true) row_Project = Project_Factory.GetById(Convert.ToInt32(Key1)).GetFirst();
            if (table_Phase == null)
            {
                table_PhaseWork = Phase_Factory.GetById(Convert.ToInt32(Key2));
                row_Phase = table_PhaseWork.GetFirst();                
            }
            else
            {
                table_PhaseWork = table_Phase;
                // With a shared table, the row is looked up among the rows already loaded rather
                // than fetched again.
                row_Phase = table_PhaseWork.FindPrimaryKey(new object[] { Convert.ToInt32(Key2) });
                // Refreshes a row that is out of date with the database before it is shown for
                // editing.
                if (row_Phase.IsUpToDate() == false)                    
                    row_Phase.UpdateRow();
            }
            // Goes through the property so that the key fields are adjusted for the opened phase.
            SelectedPhase = Convert.ToInt32(row_Phase.FAS_ID.ToString());
            // Takes the locks for the opened phase, which may switch the form to read-only.
            DisplayStatus();
        }
        #endregion

        #region After Open Or New
        protected override void AfterOpenAndNew()
        {
            // True only when the module is present, the project was found and its planning level
            // converts to PlanProjectType.Phase.
            this.m_isProductionScheduling = this.fbSpecializedFeedbackManagement == true && row_Project != null && row_Project.COM_PLAN_MGT_LVL.ToEnumType<PlanProjectType>() == PlanProjectType.Phase;

            // Registers the table so that the base save covers the phase row.
            SpDatabase.Add(table_PhaseWork);
            form.tbDescription.MaxLength = table_PhaseWork.FAS_DES_LENGTH;
            form.bsPhaseRow.DataSource = row_Phase;
            form.tsGeneral.SelectedTab = form.tiGeneral;
            form.tbPhase.MaxLength = table_PhaseWork.FAS_NAM_LENGTH;
            // After the new row is inserted, the handler picks up its database id; BeforeClose
            // removes this subscription.
            table_PhaseWork.OnAfterInsertRowInDatabase += new NormeLin.AfterInsertRowInDatabase(table_PhaseWork_OnAfterInsertRowInDatabase);
            form.tiPlanification.Visible = this.m_isProductionScheduling;
            // The planning tab and grid editing appear only in phase-level production scheduling.
            form.dgvFbkPhase.EditGrid = this.m_isProductionScheduling;

            if (this.m_isProductionScheduling == true)
            {
                this.table_FeedbackType = Feedback_Type_Factory.GetByCpyId(CurrentCompany.ID);
                // The id falls back to 0 if FAS_ID cannot be converted.
                this.itable_PhaseFeedbackType = Phase_Fbk_Typ_Factory.GetByFasId(row_Phase.FAS_ID.ToInt32(0), null);
                if (this.itable_PhaseFeedbackType != null)
                {
                    SpDatabase.Add(this.itable_PhaseFeedbackType);
                    // Ties the feedback rows' FAS_ID to the phase table's FAS_ID in SpDatabase.
                    SpDatabase.AddDependency(this.itable_PhaseFeedbackType, new string[] { "FAS_ID" }, table_PhaseWork, new string[] { "FAS_ID" }, "");
                }
                // Columns are created before the grid gets its DataSource.
                this.SetUpFeedbackSchedulingView();

                view_Feedback = new FeedbackSchedulingView(
                    FeedbackDataIdentifier.Phase,
                    this.table_FeedbackType,
                    this.itable_PhaseFeedbackType,
                    this.row_Phase,
                    FeedbackSchedulingViewMode.ValidationOnly,
                    PlanProjectType.Phase,
                    false);
                this.view_Feedback.IsReadOnly = false;
                // A new phase has no saved id yet, so the flag lets AfterSave set OriginId once
                // the row is stored.
                if (this.bEnCreation == true)
                {
                    this.view_Feedback.AllowOriginIdChangeAndResetAfterSave = true;
                }
                this.form.dgvFbkPhase.DataSource = this.view_Feedback;
            }
        }
        #endregion

        #region After Save
        protected override void AfterSave()
        {
            // A null m_Lock means no record lock was taken, as after creating a phase, so locks
            // are now taken with the saved id.
            if (m_Lock == null)
            {
                DisplayStatus();
            }
            // Same condition as m_isProductionScheduling; when it holds, AfterOpenAndNew has
            // created view_Feedback.
            if (this.fbSpecializedFeedbackManagement == true && row_Project != null && row_Project.COM_PLAN_MGT_LVL.ToEnumType<PlanProjectType>() == PlanProjectType.Phase)
            {
                if (view_Feedback.AllowOriginIdChangeAndResetAfterSave == true)
                {
                    // After the first save the view is pointed at the stored phase id and the grid
                    // becomes editable.
                    this.view_Feedback.OriginId = this.row_Phase.FAS_ID.ToInt32(0);
                    this.view_Feedback.IsReadOnly = false;
                    this.form.dgvFbkPhase.EditGrid = true;
                    this.form.dgvFbkPhase.Enabled = true;
                }
            }
        }
        #endregion

        #region Form Visible
        protected override void FormVisible()
        {
            // If focus cannot be moved now, setting ActiveControl makes tbPhase the control that
            // is active.
            if (form.tbPhase.Focus() != true)
                form.ActiveControl = form.tbPhase;

            // Resumes binding, which Delete suspends, then refreshes every bound control.
            form.bsPhaseRow.ResumeBinding();
            form.bsPhaseRow.ResetBindings(true);
        }
        #endregion

        #region Delete
        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            // Vérification du verrou
            if (LockFonction.CanDeletePhaseElement(m_Lock) == false)
            {
                // The lock check refused deletion, so the delete is cancelled before the row is
                // touched.
                e.Cancel = true;
                return;
            }

            table_PhaseWork.Remove(row_Phase);
            // Binding is suspended so that the controls stop reading the removed row.
            form.bsPhaseRow.SuspendBinding();
        }
        #endregion

        #region Before Close
        protected override void BeforeClose()
        {
            // For an existing phase, an enabled cancel button means there are pending edits, and
            // Action_Cancel discards them.
            if (bEnCreation == false)
            {
                if (form.tsBtnCancel.Enabled == true)
                {
                    // Si l'utilisateur a annule les modifications, on n'appelle pas Action_Cancel
                    Action_Cancel();
                }
            }
            else
            {
                // En cas d'annulation de la création
                if (table_PhaseWork != null)
                {
                    // Drops the never-saved row so that it does not stay in a shared table_Phase.
                    if (row_Phase != null)
                        table_PhaseWork.Remove(row_Phase);
                }
            }
            if (table_PhaseWork != null)
                table_PhaseWork.OnAfterInsertRowInDatabase -= table_PhaseWork_OnAfterInsertRowInDatabase;
            // Retour carries the phase id and name back to whoever opened the form.
            if (row_Phase != null)
                Retour = new ElnoRa.Data.FormRetour(row_Phase.FAS_ID.ToString(), row_Phase.FAS_NAM.ToString());
            row_Phase = null;

            // Déverrouillage de l'enregistrement
            if (m_Lock != null)
                LockFonction.DelVerrou(m_Lock);

            // On supprime le verrou des visu associées
            if (table_Phase == null)
                LockFonction.DeleteLockVisu(Name);
            // Runs last, after rows, handlers and locks are released.
            base.BeforeClose();
        }
        #endregion

        #region After Cancel New
        protected override void AfterCancelNew()
        {
            if (table_PhaseWork != null)
            {
                if (row_Phase != null)
                {
                    // The unsaved row is removed and cleared, so later steps such as BeforeClose
                    // skip it.
                    table_PhaseWork.Remove(row_Phase);
                    row_Phase = null;
                }
            }
        }
        #endregion

        #region Cancel
        protected override void Cancel()
        {
            base.Cancel();
            // After the base cancel, the feedback grid is refreshed so that it shows the data
            // again after the discarded edits.
            if (this.fbSpecializedFeedbackManagement == true && this.view_Feedback != null && row_Project != null && row_Project.COM_PLAN_MGT_LVL.ToEnumType<PlanProjectType>() == PlanProjectType.Phase)
                this.view_Feedback.Refresh();
        }
        #endregion

        #region Handle Events
        protected override void HandleEvents()
        {
            base.HandleEvents();
            // The key fields load their lookup query on Enter, so the lists follow the current
            // project.
            form.ecCle0.Enter += new EventHandler(ecCle0_Enter);
            form.ecCle1.Enter += new EventHandler(ecCle1_Enter);
            form.tsGeneral.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(tsGeneral_SelectedTabChanged);
        }
        #endregion

        #region Unhandle Events
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removes exactly the handlers added in HandleEvents.
            form.ecCle0.Enter -= ecCle0_Enter;
            form.ecCle1.Enter -= ecCle1_Enter;
            form.tsGeneral.SelectedTabChanged -= tsGeneral_SelectedTabChanged;
        }
        #endregion

        #region Before Save
        /// <summary>
        /// Both checks apply only to existing phases; a new row has no Original version to compare
        /// against.
        /// </summary>
        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            base.BeforeSave(e);
            if (this.bEnCreation == false)
            {
                // GetChanges returns null when nothing changed, and the null-conditional chain
                // then makes the comparison false.
                if (this.itable_PhaseFeedbackType != null && this.itable_PhaseFeedbackType.GetDataTable().GetChanges()?.Rows?.Count > 0)
                {
                    this._phaseFeedbackTypeChanged = true;
                    // Returns early because the flag is already set and the second check cannot
                    // change it.
                    return;
                }
            }
            if (this.bEnCreation == false && this.row_Phase?.FAS_FIN_PROD.IsNullOrDbNull() == false)
            {
                // Compares the loaded value with the edited one; for example, moving FAS_FIN_PROD
                // from one date to another sets the flag.
                if (Object.Equals(this.row_Phase.DataRow["FAS_FIN_PROD", System.Data.DataRowVersion.Original], this.row_Phase.DataRow["FAS_FIN_PROD", System.Data.DataRowVersion.Current]) == false)
                {
                    this._phaseFeedbackTypeChanged = true;
                }
            }
        }
        #endregion

        #region Internal Method
        /// <summary>
        /// Ajuste les valeurs du champ Projet en fonction des droits et des valeurs en base
        /// </summary>
        private void AdjustPhaseKeyFields()
        {
            // With no fixed project the user can choose one in ecCle0; once a project is fixed
            // that field is locked.
            if (m_selectedProject == -1)
            {
                form.ecCle0.Enabled = true;
                form.ecCle0.ReadOnly = false;
            }
            else
            {
                form.ecCle0.ReadOnly = true;
                form.ecCle0.Enabled = false;
            }

            if (m_selectedProject == -1)
            {
                // Without a project, New and automatic creation are disabled, since New takes the
                // project id as Key1.
                DisableBtnNew = true;
                form.ecCle1.AutoCreation = false;
            }
            else
            {
                DisableBtnNew = false;
                form.ecCle1.AutoCreation = true;
            }
        }

        /// <summary>
        /// Affiche l'information des verrous d'édition
        /// </summary>
        private void DisplayStatus()
        {
            // Vérou de visu;
            if (table_Phase == null)
            {
                // Only a form that loaded its own rows takes the visual lock; if that fails, the
                // form is set to BloqueEnEcriture and no record lock is taken.
                if (LockFonction.SetLockVisuForElement(Level.Phase, Name, Convert.ToInt32(row_Phase.FAS_ID)) == false)
                {
                    Verrou = Verrou.BloqueEnEcriture;
                    return;
                }
            }

            // Vérrou de clé primaire
            LockKey key = LockKey.Key(row_Phase.FAS_ID.ToString());

            // AddVerrou fills m_Lock, which Delete checks and BeforeClose releases.
            Verrou = LockFonction.AddVerrou(Name, "FAS", key, out m_Lock);
        }
        #endregion

        #region Events
        #region InsertInDatabase (PhaseTable)
        private void table_PhaseWork_OnAfterInsertRowInDatabase(object sender, NormeLin.SPRowInsertInDatabaseEventArgs e)
        {
            // Moves SelectedPhase to the database id of the inserted row.
            SelectedPhase = Convert.ToInt32(((Phase_Row)e.Row).FAS_ID.ToString());
        }
        #endregion

        #region Enter (ecCle1)
        private void ecCle1_Enter(object sender, System.EventArgs e)
        {
            // Limits the phase list to the project currently in ecCle0; its ValeurCle must convert
            // to an int.
            this.form.ecCle1.Requete = Phase_Factory.sRequeteIdNamForProject(Convert.ToInt32(form.ecCle0.ValeurCle));
        }
        #endregion

        #region Enter (ecCle0)
        private void ecCle0_Enter(object sender, EventArgs e)
        {
            // Lists the current company's projects for ecCle0.
            form.ecCle0.Requete = Project_Factory.sRequeteIdNamProjectWithPhaseForCompany(CurrentCompany.ID);
        }
        #endregion

        private void tsGeneral_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            double poids = default, area = default;
            // Read on every tab change, so row_Phase must still be set when the tab changes.
            int phaseId = Convert.ToInt32(this.row_Phase.FAS_ID);

            // Weight and area are loaded only the first time the info tab is shown, and only for a
            // phase whose id is positive.
            if (e.NewTab == this.form.tiInfo && this.m_haveBeenLoaded == false && phaseId > 0)
            {
                this.m_haveBeenLoaded = true;
                Phase_Factory.GetPoidsSurfaceInPhase(phaseId, out poids, out area);
                this.form.tbmWeight.SP_Val = poids;
                this.form.tbmArea.SP_Val = area;
            }
        }
        #endregion

        #region Specialized Feedback Scheduling Management
        private void SetUpFeedbackSchedulingView()
        {
            // Read-only text column bound to the row's FeedbackType.
            var feedbackTypeColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(nameof(FeedbackSchedulingViewRow.FeedbackType), "FBK_TPE_DES", true, false, false);
            this.form.dgvFbkPhase.Columns.Add(feedbackTypeColumn);

            // Search column that shows FBK_TPE_NAM for the FBK_TPE_ID stored in FDB_TYP_ID, looked
            // up in table_FeedbackType.
            var feedbackProfileCol = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(nameof(FeedbackSchedulingViewRow.FDB_TYP_ID), "FBK_TPE_ID", "FBK_TPE_NAM", this.table_FeedbackType);
            feedbackProfileCol.HeaderText = ValvoNia.Base.Traduction.TradWord("Type de message");
            feedbackProfileCol.ReadOnly = true;
            feedbackProfileCol.DataPropertyName = nameof(FeedbackSchedulingViewRow.FDB_TYP_ID);
            this.form.dgvFbkPhase.Columns.Add(feedbackProfileCol);

            // Adds the forecast duration column bound to Duration with the Estimated member.
            ProjectScheduling.Helper.AddColumnDuration(this.form.dgvFbkPhase,
                                                                ProjectScheduling.Helper.SetColumnForecastTitle(),
                                                                nameof(FeedbackSchedulingViewRow.Duration),
                                                                SuperDataMembers.Estimated,
                                                                false,
                                                                false,
                                                                false);
        }
        #endregion
    }
}
