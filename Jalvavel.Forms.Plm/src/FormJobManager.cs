#define FlagJobFeedbackTypeChanged
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using ElnoRa.Data;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using Jalvavel.Fnc;

using Debug = System.Diagnostics.Debug;

namespace Jalvavel.Forms.Plm
{
    public class FormJobManager : Jalvavel.Forms.Data.FormStandardManager<FormJob>
    {
        #region Variables

        private NormeLin.Base.Project.Project_Row projectRow;

        public int SelectedProject
        {
            get { return this.selectedProject; }
            set
            {
                this.selectedProject = value;
                this.UpdateKeyControls();
            }
        }

        public int SelectedPhase
        {
            get { return this.selectedPhase; }
            set
            {
                this.selectedPhase = value;
                this.UpdateKeyControls();
            }
        }

        public int SelectedJob
        {
            get { return this.selectedJob; }
            set
            {
                this.selectedJob = value;
                this.UpdateKeyControls();
            }
        }

        private NormeLin.Plm.Job.Job_Table jobTable;
        private NormeLin.Plm.Job.Job_Table externalJobTable;
        public NormeLin.Plm.Job.Job_Table JobTable
        {
            get { return this.externalJobTable; }
            set { this.externalJobTable = value; }
        }
        private NormeLin.Plm.Job.Job_Row jobRow;
        private NormeLin.Plm.JobDet.JobDet_Table jobDetTable;

        private int selectedProject;
        private int selectedPhase;
        private int selectedJob;

        private bool weightAndAreaLoaded;
        private bool compositionChanged;
        
        private NormeLin.Plm.Feedback.Feedback_Type.Feedback_Type_Table feedbackTypeTable;

        private NormeLin.Plm.Job_Fbk_Typ.Job_Fbk_Typ_Table jobFeedbackTypeTable;
        private NormeLin.Plm.Feedback.FeedbackSchedulingView feedbackSchedulingView;

        private bool isFlexiblePlanning;
        
        private bool flagJobFeedbackTypeChanged;
        public bool FlagJobFeedbackTypeChanged
        {
            get { return this.flagJobFeedbackTypeChanged; }
            private set { this.flagJobFeedbackTypeChanged = value; }
        }

        #endregion //Variables

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public FormJobManager(string FAS_ID)
            : this()
        {
            if (!FAS_ID.IsNullOrDbNull())
                this.selectedPhase = FAS_ID.ToInt32(0);
        }

        private bool hasProductionScheduling = ModuleManager.Manager.HaveModule(Features.ProductionScheduling);

        public FormJobManager()
        {
#if FlagJobFeedbackTypeChanged
            FlagJobFeedbackTypeChanged = false;
#endif
            this.form.tiComposition.Visible = true;

            //Création des colonnes du grid de la composition du lancement
            this.form.dgvComposition.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Materiel_Code", "String35", true, false, false));
            System.Windows.Forms.DataGridViewColumn dcCompo = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Materiel_Description", "String90", true);
            this.form.dgvComposition.Columns.Add(dcCompo);
            this.form.dgvComposition.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Materiel_FacCrt", "String15", true));
            this.form.dgvComposition.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Materiel_Qty", "DoubleString", true));
            this.form.dgvComposition.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Materiel_Note", "String35", true));
            this.form.dgvComposition.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("Materiel_InterneDescription", "String35", true));
            this.form.dgvComposition.AllowUserToResizeRows = false;
            this.form.dgvComposition.SetColumnRecherche(dcCompo);

            this.selectedProject = -1;
            this.selectedPhase = -2;
            this.selectedJob = -1;

            base.ChampObligatoire(new System.Windows.Forms.Control[] {
				this.form.tbLancement});

            this.form.tbmWeight.SP_Unite = Param.Unite;
            this.form.tbmArea.SP_Unite = Param.Unite;

            this.form.cbJobStatus.Type = typeof(NormeLin.Plm.Enums.JobStatus);

            base.Form.tiPlanification.Visible = this.hasProductionScheduling;
        }

        #endregion //Constructeurs

        #region Insert, Open, Save, Delete, Close

        protected override void New(string key1, string nom)
        {
            if (this.externalJobTable == null)
                this.jobTable = NormeLin.Plm.Job.Job_Factory.GetById(-1);
            else
                this.jobTable = this.externalJobTable;

            if (this.hasProductionScheduling)
                this.projectRow = NormeLin.Base.Project.Project_Factory.GetById(System.Convert.ToInt32(key1)).GetFirst();

            nom = nom.SP_Substring(0, this.jobTable.JOB_NAM_LENGTH);

            this.jobRow = new NormeLin.Plm.Job.Job_Row(this.jobTable.GetTable());
            this.jobRow.JOB_NAM = nom;
            this.jobRow.FAS_ID = this.selectedPhase;
            this.jobRow.COM_ID = Convert.ToInt32(key1);

            if (this.selectedPhase <= -1)
                this.jobRow.FAS_ID = System.DBNull.Value;

            this.jobTable.NewRow(this.jobRow);
            this.jobDetTable = NormeLin.Plm.JobDet.JobDet_Factory.GetByJobIdForDataGrid(-1);

            if (Param.DefaultPhaseStatus.ToEnumType<DefaultPhaseStatus>() == DefaultPhaseStatus.NotManaged)
                this.jobRow.JOB_STATUS = NormeLin.Plm.Enums.JobStatus.Production;
            else
                this.jobRow.JOB_STATUS = Param.DefaultPhaseStatus;
        }

        protected override void Open(string key1, string key2)
        {
            if (this.hasProductionScheduling)
                this.projectRow = NormeLin.Base.Project.Project_Factory.GetById(System.Convert.ToInt32(key1)).GetFirst();

            if (this.externalJobTable == null)
            {
                this.jobTable = NormeLin.Plm.Job.Job_Factory.GetById(Convert.ToInt32(key2));
                this.jobRow = this.jobTable.GetFirst();

            }
            else
            {
                this.jobTable = this.externalJobTable;
                this.jobRow = this.jobTable.FindPrimaryKey(Convert.ToInt32(key2));
                if (!jobRow.IsUpToDate())
                    jobRow.UpdateRow();
            }

            this.jobDetTable = NormeLin.Plm.JobDet.JobDet_Factory.GetByJobIdForDataGrid(Convert.ToInt32(key2));

            this.SelectedJob = Convert.ToInt32(this.jobRow.JOB_ID.ToString());
            this.SetLock();
        }

        /// <summary>
        /// Permet d'exécuter du code après avoir inseré l'élément dans l'ui quand il est en création et après l'ouverture de l'élément en modification
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            this.isFlexiblePlanning = ((this.hasProductionScheduling && this.projectRow != null) ? this.projectRow.COM_PLAN_MGT_LVL.ToEnumType<PlanProjectType>() == ValvoNia.Base.Enums.PlanProjectType.ForJobOrProject : false);

            this.form.bsJobRow.DataSource = this.jobRow;

            this.form.bsJobDetTable.DataSource = this.jobDetTable;

            SpDatabase.Add(this.jobTable);
            SpDatabase.Add(this.jobDetTable);

            this.form.tbLancement.MaxLength = this.jobTable.JOB_NAM_LENGTH;
            this.form.tbDescription.MaxLength = this.jobTable.JOB_DES_LENGTH;

            this.jobTable.OnAfterInsertRowInDatabase += this.JobTable_AfterInsertRowInDatabase;

            this.jobDetTable.ListChanged += this.JobDetTable_ListChanged;

            //dans le cas a ou il faut update la selection cell duplicate (si on fait pas de new), par trigger ou déclenchement de macro)
            if (this.jobTable.NeedUpdateSelectionEvent)
                this.jobDetTable.NeedUpdateSelection += this.JobDetTable_NeedUpdateSelection;

            //cache la colonne materiel ID
            this.form.dgvComposition.Columns["Materiel_ID"].Visible = false;

            this.form.dgvComposition.EditGrid = false;
            base.Form.tiPlanification.Visible = this.isFlexiblePlanning;
            this.form.dgvFbkJob.EditGrid = this.isFlexiblePlanning;
#if FlagJobFeedbackTypeChanged
            if (this.isFlexiblePlanning)
            {
                this.feedbackTypeTable = NormeLin.Plm.Feedback.Feedback_Type.Feedback_Type_Factory.GetByCpyId(ValvoNia.Base.CurrentCompany.ID);
                this.jobFeedbackTypeTable = NormeLin.Plm.Job_Fbk_Typ.Job_Fbk_Typ_Factory.GetByJobId(this.jobRow.JOB_ID.ToInt32(0));
                if (this.jobFeedbackTypeTable != null)
                {
                    SpDatabase.Add(this.jobFeedbackTypeTable);
                    SpDatabase.AddDependency(this.jobFeedbackTypeTable, new string[1] { "JOB_ID" },
                        this.jobTable, new string[1] { "JOB_ID" });

                    this.AddFeedbackTypeColumns();
                }

                this.feedbackSchedulingView = new NormeLin.Plm.Feedback.FeedbackSchedulingView(NormeLin.Plm.Enums.FeedbackDataIdentifier.Job, this.feedbackTypeTable, this.jobFeedbackTypeTable, this.jobRow,
                    NormeLin.Plm.Feedback.FeedbackSchedulingViewMode.Editable, PlanProjectType.ForJobOrProject, false);
                this.feedbackSchedulingView.IsReadOnly = false;

                if (this.bEnCreation)
                    this.feedbackSchedulingView.AllowOriginIdChangeAndResetAfterSave = true;

                this.form.dgvFbkJob.DataSource = this.feedbackSchedulingView;
            }
#endif
        }


        /// <summary>
        /// Appelé à la suite de la sauvegarde de l'élément
        /// </summary>
        protected override void AfterSave()
        {
            this.SelectedJob = Convert.ToInt32(this.jobRow.JOB_ID.ToString());

            if (this.m_Lock == null)
                this.SetLock();

            if (this.compositionChanged && this.form.tsGeneral.SelectedTab != this.form.tiInfo)
                this.weightAndAreaLoaded = false;
            else
                this.UpdateWeightAndArea(true);

            this.compositionChanged = false;

#if FlagJobFeedbackTypeChanged
            if (this.hasProductionScheduling && this.isFlexiblePlanning)
            {
                if (this.feedbackSchedulingView.AllowOriginIdChangeAndResetAfterSave)
                {
                    this.feedbackSchedulingView.IsReadOnly = false;
                    this.feedbackSchedulingView.OriginId = this.jobRow.JOB_ID.ToInt32(0);
                    this.form.dgvFbkJob.EditGrid = true;
                    this.form.dgvFbkJob.Enabled = true;
                }
            }
#endif
        }

        /// <summary>
        /// Permet d'exécuter du code après qu'on est afficher le form de l'élément (ex focuser un control)
        /// </summary>
        protected override void FormVisible()
        {
            if (!this.form.tbLancement.Focus())
                this.form.ActiveControl = this.form.tbLancement;
            this.form.tiComposition.Visible = !this.bEnCreation;
            this.form.tsGeneral.SelectedTab = this.form.tiGeneral;
            this.form.bsJobRow.ResumeBinding();
            this.form.bsJobRow.ResetBindings(true);
        }

        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            if (NormeLin.Base.Lock.LockFonction.CanDeletePhaseElement(this.m_Lock))
            {
                this.form.bsJobRow.SuspendBinding();
                //suppression du dataset sur l'ui
                this.jobTable.Remove(this.jobRow);
            }
            else
                e.Cancel = true;
        }

        protected override void BeforeClose()
        {
            if (this.jobRow != null)
            {
                if (this.jobRow.State != DataRowState.Added && this.jobRow.State != DataRowState.Detached)
                    this.Retour = new FormRetour(this.jobRow.JOB_ID.ToString(), this.jobRow.JOB_NAM.ToString());
            }

            if (!this.bEnCreation)
            {
                if (this.form.tsBtnCancel.Enabled)
                    base.Action_Cancel();
            }
            else
            {
                if (this.jobTable != null)
                {
                    if (this.jobRow != null)
                        this.jobTable.Remove(this.jobRow);
                }
            }

            if (this.jobTable != null)
                this.jobTable.OnAfterInsertRowInDatabase -= this.JobTable_AfterInsertRowInDatabase;

            if (this.jobDetTable != null)
            {
                if (this.jobTable != null)
                {
                    if (this.jobTable.NeedUpdateSelectionEvent)
                        this.jobDetTable.NeedUpdateSelection -= this.JobDetTable_NeedUpdateSelection;
                }

                this.jobDetTable.ListChanged -= this.JobDetTable_ListChanged;
            }

            this.jobRow = null;
            this.jobTable = null;

            if (this.m_Lock != null)
                NormeLin.Base.Lock.LockFonction.DelVerrou(this.m_Lock);

            if (this.externalJobTable == null)
                NormeLin.Base.Lock.LockFonction.DeleteLockVisu(this.Name);

            base.BeforeClose();
        }

        protected override void AfterCancelNew()
        {
            if (this.jobTable != null)
            {
                if (this.jobRow != null)
                {
                    this.jobTable.Remove(this.jobRow);
                    this.jobRow = null;
                }
            }
        }

        protected override void Cancel()
        {
            this.form.bsJobDetTable.ResetBindings(true);
            if (this.hasProductionScheduling)
            {
                if (this.feedbackSchedulingView != null)
                {
                    if (this.isFlexiblePlanning)
                    {
                        this.feedbackSchedulingView.Refresh();
                    }
                }
            }
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.form.ecCle1.Enter += this.EcCle1_Enter;

            this.form.ecCle0.Enter += this.EcCle0_Enter;
            this.form.tsGeneral.SelectedTabChanged += this.TsGeneral_SelectedTabChanged;
            this.form.dgvComposition.DataGridViewKeyPressEnter += this.DgvComposition_KeyPressEnter;
            this.form.dgvComposition.ClickBtnNewInDataBase += this.DgvComposition_ClickBtnNewInDataBase;
            this.form.dgvComposition.CellDoubleClick += this.DgvComposition_CellDoubleClick;
            this.form.dgvComposition.ClickBtnNew += this.DgvComposition_ClickBtnNew;
            this.form.dgvComposition.CellFormatting += this.DgvComposition_CellFormatting;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.form.ecCle1.Enter -= this.EcCle1_Enter;

            this.form.ecCle0.Enter -= this.EcCle0_Enter;
            this.form.tsGeneral.SelectedTabChanged -= this.TsGeneral_SelectedTabChanged;
            this.form.dgvComposition.DataGridViewKeyPressEnter -= this.DgvComposition_KeyPressEnter;
            this.form.dgvComposition.ClickBtnNew -= this.DgvComposition_ClickBtnNew;
            this.form.dgvComposition.ClickBtnNewInDataBase -= this.DgvComposition_ClickBtnNewInDataBase;
            this.form.dgvComposition.CellDoubleClick -= this.DgvComposition_CellDoubleClick;
            this.form.dgvComposition.CellFormatting -= this.DgvComposition_CellFormatting;
        }

        public override void Load()
        {
            base.Load();

            this.form.pnlStatut.Visible = (Param.DefaultPhaseStatus.ToEnumType<DefaultPhaseStatus>() != DefaultPhaseStatus.NotManaged);
        }

        /// <summary>
        /// appelé durant la création a la suite du bouton sauver de la super form, durant la modification a la suite du clique du bouton sauver pour sauvegarder manuellement les données
        /// </summary>
        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            base.BeforeSave(e);

#if FlagJobFeedbackTypeChanged
            if (!bEnCreation)
            {
                if (this.jobFeedbackTypeTable != null)
                {
                    DataTable dtChanges = this.jobFeedbackTypeTable.GetDataTable().GetChanges();

                    if ((dtChanges != null) && (dtChanges.Rows?.Count > 0))
                        this.FlagJobFeedbackTypeChanged = true;
                }

                if (!(this.jobRow.JOB_LIV.IsNullOrDbNull()))
                {
                    if (!(this.jobRow.DataRow["JOB_LIV", DataRowVersion.Original].Equals(this.jobRow.DataRow["JOB_LIV", DataRowVersion.Current])))
                        this.FlagJobFeedbackTypeChanged = true;
                }
            }
#endif
        }
        #endregion //Insert, Open, Save, Delete, Close

        #region Private Functions

        private void JobDetTable_NeedUpdateSelection(object sender, NormeLin.Base.EventClass.NeedSelectionUpdateEventArgs e)
        {
            this.jobTable.SetUpdateDataToEvent(e.UpdateDataCollection);
        }

        /// <summary>
        /// Méthode pour mettre le verrou visu sur la liste, pour print du role contenant permet de le fermer plutot que de faire un delete
        /// </summary>
        private void SetLock()
        {
            bool lockIsSet = true;
            NormeLin.Base.Lock.LockKey icle = default;

            if (this.externalJobTable == null)
                lockIsSet = NormeLin.Base.Lock.LockFonction.SetLockVisuForElement(Level.JOB, this.Name, Convert.ToInt32(this.jobRow.JOB_ID));

            if (lockIsSet)
            {
                icle = NormeLin.Base.Lock.LockKey.Key(this.jobRow.JOB_ID.ToString());
                this.Verrou = NormeLin.Base.Lock.LockFonction.AddVerrou(this.Name, "Job", icle, out this.m_Lock);
            }
            else
                this.Verrou = ValvoNia.Base.Enums.Verrou.BloqueEnEcriture;
        }

        /// <summary>
        /// Méthode appeler lors de la recherche pour filtrer les lancements suivant le projet et la phase
        /// </summary>
        private void UpdateKeyControls()
        {
            if (this.selectedProject != -1)
            {
                this.form.ecCle0.Enabled = false;
                this.form.ecCle0.ReadOnly = true;
            }
            else
            {
                this.form.ecCle0.Enabled = true;
                this.form.ecCle0.ReadOnly = false;
            }

            if (this.selectedProject != -1 || (this.selectedProject != -1 && this.selectedPhase != -1))
            {
                base.DisableBtnNew = false;
                this.form.ecCle1.AutoCreation = true;
            }
            else
            {
                base.DisableBtnNew = true;
                this.form.ecCle1.AutoCreation = false;
            }
        }

        private void EcCle1_Enter(object sender, System.EventArgs e)
        {
            int icom = Convert.ToInt32(this.form.ecCle0.ValeurCle);

            if (this.selectedPhase == -2)
                this.form.ecCle1.Requete = NormeLin.Plm.Job.Job_Factory.sRequeteIdNamForProject(icom);
            else if (this.selectedPhase == -1)
                this.form.ecCle1.Requete = NormeLin.Plm.Job.Job_Factory.sRequeteIdNamForProjectWithoutPhase(icom);
            else
                this.form.ecCle1.Requete = NormeLin.Plm.Job.Job_Factory.sRequeteIdNamForPhase(this.selectedPhase);
        }

        private void EcCle0_Enter(object sender, System.EventArgs e)
        {
            this.form.ecCle0.Requete = NormeLin.Base.Project.Project_Factory.sRequeteIdNamProjectWithPhaseForCompany(ValvoNia.Base.CurrentCompany.ID);
        }

        private void JobDetTable_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            this.compositionChanged = true;
        }

        /// <summary>
        /// Méthode pour mettre les colonnes du tableau composition en readonly suivant l'état des cases a cocher (en focntion du matériel préparer, client fournisseur etc)
        /// </summary>
        /// <param name="isUse"></param>
        private void SetCompositionColumnsReadOnly(bool isUse)
        {
            this.form.dgvComposition.Columns["Materiel_InterneDescription"].ReadOnly = true;

            this.form.dgvComposition.Columns["Materiel_Prt"].ReadOnly = !isUse;

            this.form.dgvComposition.Columns["Materiel_Four"].ReadOnly = !isUse;
            this.form.dgvComposition.Columns["Materiel_ClnFrn"].ReadOnly = true;
            this.form.dgvComposition.Columns["Materiel_FrnCln"].ReadOnly = true;
        }

        private void OpenJobDetForm(ValvoNia.Base.Element item)
        {
            this.SuspendBindingNormeLinBase = true;
            ValvoNia.Base.Element elementCreated = null;
            if (!form.tsBtnSave.Enabled)
            {
                if (item != null)
                {
                    elementCreated = new Element(item);
                }
                else
                {
                    elementCreated = null;
                }


                FormJobDetManager jobDetManager = new FormJobDetManager();
                jobDetManager.COM_ID = Convert.ToInt32(this.jobRow.COM_ID);
                jobDetManager.FermetureSurAutreSaisie = true;
                jobDetManager.JOB_ID = Convert.ToInt32(this.jobRow.JOB_ID);
                jobDetManager.JobDetTable = this.jobDetTable;
                jobDetManager.JobTable = this.jobTable;

                if (elementCreated != null)
                    jobDetManager.ecCle0_KeySelected(this, new KeySelectedEventArgs(this.Titre.TradWord(), elementCreated.ID.ToString()));
                else
                    jobDetManager.ecCle0_KeySelected(this, new KeySelectedEventArgs("Lancement"));

                this.OpenModalManagedForm(jobDetManager, true, this.jobRow.JOB_NAM.ToString().Trim());
            }
            this.SuspendBindingNormeLinBase = false;
        }
        #endregion //Private Functions 

        #region Public functions

        public void UpdateWeightAndArea()
        {
            this.UpdateWeightAndArea(false);
        }

        public void UpdateWeightAndArea(bool forcer)
        {
            int num = Convert.ToInt32(jobRow.JOB_ID);
            if (((this.form.tsGeneral.SelectedTab == this.form.tiInfo && !this.weightAndAreaLoaded) || forcer) && num > 0)
            {
                this.weightAndAreaLoaded = true;
                double poids = 0d;
                double surface = 0d;
                NormeLin.Plm.Job.Job_Factory.GetPoidsSurfaceInJob(num, out poids, out surface);
                this.form.tbmWeight.SP_Val = poids;
                this.form.tbmArea.SP_Val = surface;
            }
        }
        #endregion //Public functions

        #region Feedback type functions
        private void AddFeedbackTypeColumns()
        {
            DbSearchTextBoxColumn dtColumn;

            DataGridViewColumn id = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("IdColumn", "IntNull", true, false, false);

            this.form.dgvFbkJob.Columns.Add(id);

            dtColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("JobFBT_FBT_ID", "String90", "FbtNom", this.feedbackTypeTable);

            dtColumn.HeaderText = "Feedback type".TradWord();
            dtColumn.ReadOnly = true;
            dtColumn.DataPropertyName = "JobFBT_FBT_ID";

            this.form.dgvFbkJob.Columns.Add(dtColumn);

            ProjectScheduling.Helper.AddColumnDuration(base.Form.dgvFbkJob, ProjectScheduling.Helper.SetColumnForecastTitle(), "JOB_REPORTED_PROGRESS_DURATION", "JOB_TOTAL_WORK_PREVISIONNAL");
        }
        #endregion //Feedback type functions

        #region Update toggle btn function

        private void TsGeneral_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            this.UpdateWeightAndArea();
        }

        #endregion //Update toggle btn function

#region Fonctions pour composition
        /// <summary>
        /// Méthode appeler lors de l'insertion de la row dans la database, appler après la sauvegarde de la row, permet d'update la table de détail
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JobTable_AfterInsertRowInDatabase(object sender, NormeLin.SPRowInsertInDatabaseEventArgs e)
        {
            this.form.tiComposition.Visible = true;
            for (int i = 0; i < this.jobDetTable.Count; i++)
            {
                this.jobDetTable[i].JOB_ID = this.jobRow.JOB_ID;
            }
        }

        /// <summary>
        /// Méthode pour afficher la description d'un matériel internet et non la description du codemateriel
        /// L'utilité est liée avec le dérouleur de recherche
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DgvComposition_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            if (this.jobDetTable != null)
            {
                string columnName = this.form.dgvComposition.Columns[e.ColumnIndex].DataPropertyName;
                if (columnName == "Materiel_Description" || (columnName == "Materiel_ID" || columnName == "Materiel_FacCrt"))
                {
                    e.Value = this.jobDetTable[e.RowIndex].DataRow[columnName].ToString().Trim();
                }
            }
        }

        private void DgvComposition_ClickBtnNewInDataBase(object sender, System.EventArgs e)
        {
            this.SetCompositionColumnsReadOnly(this.form.dgvComposition.EditGrid);
        }

        private void DgvComposition_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            DgvComposition_KeyPressEnter(this, new System.EventArgs());

        }

        private void DgvComposition_KeyPressEnter(object sender, System.EventArgs e)
        {
            if (this.form.dgvComposition.CurrentRow != null)
            {
                if (this.form.dgvComposition.CurrentRow.DataBoundItem != null)
                {
                    NormeLin.Plm.JobDet.JobDet_Row jobDetRow =
                        this.form.dgvComposition.CurrentRow.DataBoundItem as NormeLin.Plm.JobDet.JobDet_Row;
                    if (jobDetRow != null)
                    {
                        Element item = new Element("", ProjectGuid.Null, Convert.ToInt32(jobDetRow.LAN_ID));
                        OpenJobDetForm(item);
                    }
                }
            }
        }
        private void DgvComposition_ClickBtnNew(object sender, System.EventArgs e)
        {
            OpenJobDetForm(null);
        }
#endregion f

    }
}
