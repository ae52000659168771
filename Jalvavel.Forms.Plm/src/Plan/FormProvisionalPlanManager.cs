/*
 * Manages the provisional-mode planning project screen on top of FormPlanBaseManager: it builds
 * the project grid columns, feeds the project and contract search columns with their lookup
 * tables, and supplies the task, task item and planning project tables for the provisional mode.
 * Button handlers copy a planning project, open the planning project composer, open the weight
 * analysis with no rights, and create default task items for tasks that have none. The constructor
 * reads the user's rights once and stores them in the two Function fields, which the composer
 * button then checks. Button states are recomputed after each view load and on each change of
 * level.
 */
using System;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.Plm.Plan.PlanningProject;
using NormeLin.Plm.Plan.Task;
using NormeLin.Plm.Plan.TaskItem;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Plm.Plan
{
    /// <summary>
    /// Permet de gérer l'ensemble des <see cref="PlanningProject_Table"/> à l'état réalisé.
    /// </summary>
    public sealed class FormProvisionalPlanManager
        : FormPlanBaseManager<FormProvisionalPlan>
    {
        #region fields

        /// <summary>
        /// Rights of the current user on this screen; null when the user has no function for it,
        /// and the composer button then does nothing.
        /// </summary>
        Function m_Function;
        /// <summary>
        /// Rights of the current user on the composer screen; used as the template for the rights
        /// passed when the composer opens.
        /// </summary>
        Function m_FunctionProject;
        /// <summary>
        /// Composer opened from this screen; set when it opens and cleared when it is disposed, so
        /// at most one SpDisposing subscription is live at a time.
        /// </summary>
        FormPlanningProjectComposerManager ploPlanningProjectComposerManager;
        DbSearchTextBoxColumn m_ColumnProject;
        /// <summary>
        /// Created only when Param.Contract is true, so every use of this column is guarded by the
        /// same test.
        /// </summary>
        DbSearchTextBoxColumn m_ColumnContract;
        SP_ImageColumn imageHasContractColumn;
        SP_ImageColumn imageRemarkColumn;
        SP_TextBoxDataGridViewColumn columnName;
        SP_TextBoxDataGridViewColumn columnRemark;
        SP_TextBoxDataGridViewColumn columnTotalLoad;
        SPTextBoxMesureColumn columnTotalLoadMesure;

        #endregion

        #region public members

        /// <summary>
        /// Constructeur.
        /// </summary>
        public FormProvisionalPlanManager()
            : base(PlanningProjectMode.Provisional)
        {
            // Both lookups run once here; later rights changes are not seen until the screen is
            // created again.
            m_FunctionProject = CurrentUser.GetFunctionByType(typeof(FormPlanningProjectComposerManager));
            m_Function = CurrentUser.GetFunctionByType(this.GetType());

            // Sets the initial state of the build-task button, which EndLoadView refreshes after
            // each load.
            UpdateButtonEnabling();
        }

        #endregion

        #region protected members

        /// <summary>
        /// Abonnement aux événements.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            // These four handlers come in addition to the base subscriptions and are removed again
            // in UnhandleEvents.
            Form.btnCopyPlP.Click += new EventHandler(btnCopyPlP_Click);
            Form.btnPlanningProjectBuilder.Click += new EventHandler(btnPlanningProjectBuilder_Click);
            Form.btnBuildScheduledTask.Click += new EventHandler(btnBuildScheduledTask_Click);
            Form.btnDrawing.Click += new EventHandler(btnDrawing_Click);
        }

        /// <summary>
        /// Désabonnement des événements.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Removing a newly built EventHandler works because delegates with the same target and
            // method compare equal.
            Form.btnCopyPlP.Click -= new EventHandler(btnCopyPlP_Click);
            Form.btnPlanningProjectBuilder.Click -= new EventHandler(btnPlanningProjectBuilder_Click);
            Form.btnBuildScheduledTask.Click -= new EventHandler(btnBuildScheduledTask_Click);
            Form.btnDrawing.Click -= new EventHandler(btnDrawing_Click);
        }

        /// <returns>Objet <see cref="IFormPlanningProjectBaseManager"/>.</returns>
        protected override IFormPlanningProjectBaseManager GetFormPlanningProjectManager()
        {
            return new FormProvisionalPlanningProjectManager();
        }

        /// <returns>Table.</returns>
        /// <param name="cpyId">Identifiant de société.</param>
        protected override PlanningProject_Table GetPlannigProjectTable(int cpyId)
        {
            // Restricts the company's planning projects to the mode passed to the base
            // constructor, here Provisional.
            return PlanningProject_Factory.GetByCpyId(cpyId, ProjectMode);
        }

        /// <returns>Table.</returns>
        /// <param name="cpyId">Identifiant de société.</param>
        /// <param name="plpId">Identifiant de planning projet.</param>
        /// <param name="linkRows">True, pour lier les lignes enfants et parents.</param>
        protected override Task_Table GetTaskTable(int cpyId, int plpId = -1, bool linkRows = true)
        {
            // A planning project id takes priority over the company id; for example cpyId 5 with
            // plpId -1 loads every task of company 5, while plpId 12 loads only project 12
            // whatever cpyId holds.
            if (plpId > 0)
            {
                return Task_Factory.GetByPlpId(plpId, linkRows);
            }

            if (cpyId > 0)
            {
                // The company-wide query always passes true as its second argument, and only
                // linkRows comes from the caller.
                return Task_Factory.GetByCpyId(cpyId, true, linkRows);
            }

            // Reached only when both ids are zero or negative.
            throw new ArgumentNullException();
        }

        /// <returns>Table.</returns>
        /// <param name="cpyId">Identifiant de société.</param>
        /// <param name="plpId">Identifiant de planning projet.</param>
        protected override TaskItem_Table GetTaskItemTable(int cpyId, int plpId = -1)
        {
            // Same priority as GetTaskTable: the project id wins, then the company id, otherwise
            // an ArgumentNullException is thrown.
            if (plpId > 0)
                return TaskItem_Factory.GetByPlpIdWithOther(plpId, ProjectMode);

            if (cpyId > 0)
                return TaskItem_Factory.GetByCpyId(cpyId, ProjectMode);

            throw new ArgumentNullException();
        }

        /// <summary>
        /// Construction des colonnes du tableau.
        /// </summary>
        protected override void BuildPlpGridColumns()
        {
            // The two image columns are added before the base columns so they appear first in the
            // grid.
            imageRemarkColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn(PlanningProject_Table.ColumnNames.PLP_REMARK, SP_ImageColumnType.AlertBell, true, "PlanningProject.ColumnHeaderText.PLP_REMARK".TradWord());
            Form.dgvProject.Columns.Add(imageRemarkColumn);

            imageHasContractColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn(PlanningProject_Table.ColumnNames.PLP_HAS_CONTRACT, SP_ImageColumnType.ImageHasContract, true, "PlanningProject.ColumnHeaderText.PLP_HAS_CONTRACT".TradWord());
            Form.dgvProject.Columns.Add(imageHasContractColumn);

            base.BuildPlpGridColumns();
            
            // The search column starts with no table; DgvProjectLoadingDataAuto fills its query
            // and table each time the grid loads.
            m_ColumnProject = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(PlanningProject_Table.ColumnNames.PRJ_ID, "Project.ColumnFindBy.PRJ_NUM", "Project.ColumnHeaderText.PRJ_NUM", null, null, 0);
            Form.dgvProject.Columns.Add(m_ColumnProject);

            if (Param.Contract)
            {
                m_ColumnContract = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(PlanningProject_Table.ColumnNames.CON_ID, "Contract.ColumnFindBy.CON_NUM", "Contract.ColumnHeaderText.CON_NUM", null, null, 0);
                Form.dgvProject.Columns.Add(m_ColumnContract);
            }

            columnName = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn(PlanningProject_Table.ColumnNames.PLP_NAM, "ColumnFindBy.GenericText");
            columnName.CharacterCasing = CharacterCasing.Normal;
            Form.dgvProject.Columns.Add(columnName);

            columnRemark = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn(PlanningProject_Table.ColumnNames.PLP_REMARK_1, "ColumnFindBy.GenericText");
            columnRemark.CharacterCasing = CharacterCasing.Normal;
            Form.dgvProject.Columns.Add(columnRemark);

            columnTotalLoad = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn(PlanningProject_Table.ColumnNames.PLP_TTLLOAD_SUM, "ColumnFindBy.GenericText");
            columnTotalLoad.CharacterCasing = CharacterCasing.Normal;
            Form.dgvProject.Columns.Add(columnTotalLoad);

            // Shows the total load as a time measure in the unit set in Param.Unite, with the
            // header text formatted from the measure type and unit labels.
            columnTotalLoadMesure = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn(PlanningProject_Table.ColumnNames.PLP_TTLLOAD_SUM_MES, "ColumnFindBy.GenericText");
            columnTotalLoadMesure.Type = MeasurementType.Time;
            columnTotalLoadMesure.Unite = Param.Unite;
            columnTotalLoadMesure.HeaderText = String.Format("PlanningProject.ColumnHeaderText.PLP_TTLLOAD_SUM_MES".TradWord(), "Param.Title.MeasurementType.Time".TradWord(), UnitConverter.GetLibUnit(Param.Unite, MeasurementType.Time).TradWord());
            // Keeps a zero total visible rather than blanking the cell.
            columnTotalLoadMesure.VideSiZero = false;
            Form.dgvProject.Columns.Add(columnTotalLoadMesure);

            columnName.SortMode = DataGridViewColumnSortMode.Automatic;
            columnRemark.SortMode = DataGridViewColumnSortMode.Automatic;
            columnTotalLoad.SortMode = DataGridViewColumnSortMode.Automatic;
            columnTotalLoadMesure.SortMode = DataGridViewColumnSortMode.Automatic;

            // The date columns built by the base class are moved after all the columns added here,
            // so they stay at the right end.
            SP_DataGridViewX.MoveColumnLast(creationDateColumn);
            SP_DataGridViewX.MoveColumnLast(modificationDateColumn);

            // The two image columns are read-only on the new row.
            Form.dgvProject.SetNewRowReadOnlyProperty(PlanningProject_Table.ColumnNames.PLP_REMARK, PlanningProject_Table.ColumnNames.PLP_HAS_CONTRACT);
        }

        /// <summary>
        /// Chargement des données du tableau.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="LoadingDataAutoEventArgs"/> that contains the event data.</param>
        protected override void DgvProjectLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // The lookup tables are fetched before InvokeMethod, and only the assignments to the
            // columns go through it.
            var projectTable = Project_Factory.GetByCpyId(cpyId);
            // Stays null when contracts are off, which is harmless because the contract column
            // does not exist then.
            var contractTable = default(Contract_Table);

            if (Param.Contract)
                contractTable = Contract_Factory.GetAll();

            InvokeMethod(() =>
            {
                // The column gets both the query text and a preloaded table, with ModeRequete
                // turned on.
                m_ColumnProject.Requete = Project_Factory.RequestGetByCpyId(cpyId);
                m_ColumnProject.ModeRequete = true;
                m_ColumnProject.SPTable = projectTable;

                if (Param.Contract)
                {
                    m_ColumnContract.Requete = Contract_Factory.sRequeteGetAllWithoutType1(false);
                    m_ColumnContract.ModeRequete = true;
                    m_ColumnContract.SPTable = contractTable;
                }
            });

            // The base loading runs last, once both search columns are ready.
            base.DgvProjectLoadingDataAuto(sender, e);
        }

        protected override void EndLoadView()
        {
            base.EndLoadView();
            // After every load the selected view or planning project may have changed, so the
            // build-task button is recomputed.
            UpdateButtonEnabling();
        }

        protected override void OnLevelChanged(PlanBaseView oldView, PlanBaseView newView)
        {
            // The composer button can be used only at the Project level; it is set before the base
            // class handles the change.
            Form.btnPlanningProjectBuilder.Enabled = newView == PlanBaseView.Project ? true : false;

            base.OnLevelChanged(oldView, newView);
        }

        /// <summary>
        /// Lorsqu'un formulaire enfant est détruit.
        /// </summary>
        /// <param name="formManager">Gestionnaire du formulaire.</param>
        /// <param name="managedForm">Formulaire en cours de gestion.</param>
        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormClosed(formManager, managedForm);

            // Only when a provisional planning project manager closes are the lookup tables of
            // both search columns reloaded, so their lists match the current data.
            if (managedForm is FormProvisionalPlanningProjectManager)
            {
                if (Param.Contract)
                    m_ColumnContract.SPTable = Contract_Factory.GetAll();

                m_ColumnProject.SPTable = Project_Factory.GetByCpyId(cpyId);
            }
        }

        #endregion

        #region private members

        #region buttons

        /// <summary>
        /// Se produit lors d'un clic sur le bouton.
        /// Permet de copier un "Planning projet".
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        void btnCopyPlP_Click(object sender, EventArgs e)
        {
            // The click is logged before any check, so it is logged even when nothing gets copied.
            Log.WriteLogClickButton(Form.btnCopyPlP);

            if (Form.dgvProject.CurrentRow != null)
            {
                if (Form.dgvProject.CurrentRow.DataBoundItem is PlanningProject_Row plpRow)
                {
                    // The copy dialog opens only when ForceUserToSave returns true; otherwise the
                    // click does nothing.
                    if (ForceUserToSave())
                    {
                        // The company id goes to the parameter named plannerId.
                        DialogResult ret = ShowCopyPlpForm(CurrentCompany.ID, plpRow.PLP_ID.ToInt32());

                        // The view is reloaded only when the dialog returns OK.
                        if (ret == DialogResult.OK)
                            LoadView();
                    }
                }
            }
        }

        void UpdateButtonEnabling()
        {
            // Enabled only in the Gantt view and only while a planning project is selected, the
            // same conditions that btnBuildScheduledTask_Click needs.
            Form.btnBuildScheduledTask.Enabled = ((GetSelectedView() == PlanBaseView.Gantt) && (GetSelectedPlanningProjectRow() != null));
        }

        /// <summary>
        /// Se produit lors d'un clic sur le bouton.
        /// Ouvre le compositeur de planning projet.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        void btnPlanningProjectBuilder_Click(object sender, EventArgs e)
        {
            if (m_FunctionProject != null)
            {
                // The composer opens only while the save button of the form is disabled.
                if (form.tsBtnSave.Enabled == false)
                {
                    // Without a standard planning project for the company a warning is shown; the
                    // other failed checks return without any message.
                    if (PlanningProject_Factory.HasStandardPlp(CurrentCompany.ID))
                    {
                        if (m_Function != null)
                        {
                            if (m_Function.bModification)
                            {

                                // The composer rights start as a copy of the composer function;
                                // deletion is then always refused and creation and modification
                                // follow this screen's rights, so bModification is always true
                                // here.
                                Function VFoncBis = new Function(m_FunctionProject);

                                #region Spécifique
                                VFoncBis.bDelete = false;
                                VFoncBis.bCreation = m_Function.bCreation;
                                VFoncBis.bModification = m_Function.bModification;
                                #endregion

                                // The cast yields null when SendRibbonDroitManager returns some
                                // other manager, and no disposal handler is attached then.
                                ploPlanningProjectComposerManager = base.SendRibbonDroitManager(VFoncBis) as FormPlanningProjectComposerManager;
                                if (ploPlanningProjectComposerManager != null)
                                    ploPlanningProjectComposerManager.SpDisposing += new EventHandler(ploPlanningProjectComposerManager_SpDisposing);
                            }
                        }
                    }
                    else
                        ElnoRa.MessageBox.Show("PlanningProject.InvalidProjectMode".TradWord(), "PlanningProject.Title".TradWord(), SP_Message_Image.Warning);
                }
            }
        }

        /// <summary>
        /// Permet de construire les tâches à partir du planning projet sélectionné.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        private void btnBuildScheduledTask_Click(object sender, EventArgs e)
        {
            try
            {
                // Date du jour.
                DateTime date = DateTime.Now;

                // Returns at once when no planning project is selected.
                PlanningProject_Row plpRow = GetSelectedPlanningProjectRow();

                if (plpRow == null)
                    return;

                // Liste de toutes les ressources et ressources génériques disponibles pour le planning projet.
                var resourceTable = TaskItem_Factory.GetAvailabledResourceForTask(plpRow.PLP_ID.ToInt32(-1));

                //Parcours chaque Row de la taskTable pour y associer Row de la TaskItemTable

                foreach (Task_Row tskRow in TaskTable)
                {
                    // S'il n'y a pas de TaskItem associée à la Tache 
                    if (TaskItemTable.Select(String.Format("TSK_ID={0}", tskRow.TSK_ID)).Length == 0)
                    {
                        // When several resources match a task only the first row is used; a task
                        // with no matching resource is skipped.
                        System.Data.DataRow[] resRow = resourceTable.Select(String.Format("TSK_ID={0}", tskRow.TSK_ID));

                        if (resRow.Length > 0)
                        {
                            // The new row is built against the DataTable behind TaskItemTable and
                            // is added to it by NewRow below.
                            var tskItemRow = new TaskItem_Row((System.Data.DataTable)TaskItemTable.GetTable());

                            tskItemRow.TSI_NAM = resRow[0]["RSK_NAM"];
                            // Start and finish are both set to the time of the click, the load is
                            // copied from the task duration, and the resource is assigned at 100
                            // percent.
                            tskItemRow.TSI_FINISH = date;
                            tskItemRow.TSI_LOAD = tskRow.TSK_DURATION;
                            tskItemRow.TSI_START = date;
                            tskItemRow.TSI_RSC_PCT = 100;
                            tskItemRow.TSK_ID = tskRow.TSK_ID;
                            tskItemRow.RSC_ID = resRow[0]["RSK_ID"];

                            TaskItemTable.NewRow(tskItemRow);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building is shown in a message box; rows added before the
                // failure stay in TaskItemTable.
                ElnoRa.MessageBox.Show(ex);
            }
        }

        #endregion

        #region open child form

        /// <summary>
        /// Lorsqu'une fenêtre enfant est fermée.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        void ploPlanningProjectComposerManager_SpDisposing(object sender, EventArgs e)
        {
            // The handler unsubscribes itself first, so a disposed composer keeps no reference
            // back to this screen.
            ploPlanningProjectComposerManager.SpDisposing -= new EventHandler(ploPlanningProjectComposerManager_SpDisposing);
            
            // On the project tab the view is reloaded directly; otherwise the project tab is
            // selected instead of calling LoadView.
            if (Form.tabStrip.SelectedTab == Form.btnTabProject)
                LoadView();

            else
                Form.tabStrip.SelectedTab = Form.btnTabProject;

            // Clearing the field lets a later click open a new composer with a new subscription.
            ploPlanningProjectComposerManager = null;
        }

        #endregion

        /// <summary>
        /// Lance la copie du planning projet.
        /// </summary>
        /// <param name="plannerId">Identifiant société.</param>
        /// <param name="planningProjectId">Identifiant planning projet à copier.</param>
        /// <returns>OK, pour confirmer la copie.</returns>
        private DialogResult ShowCopyPlpForm(int plannerId, int planningProjectId)
        {
            var ret = DialogResult.None;

            // The using block disposes the copy form once the dialog closes, whatever the result.
            using (var form = new FormCopyPlanningProjectManager(plannerId, planningProjectId))
            {
                // Load is called before ShowDialog so the form's data is ready before it is shown.
                form.Load();
                ret = form.ShowDialog();
            }

            // Returns None only if ShowDialog is never reached.
            return ret;
        }

        /// <summary>
        /// Se produit lors d'un clic sur le bouton.
        /// Ouvre l'analyse des poids sans droit de création, de modification ni de suppression.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        private void btnDrawing_Click(object sender, EventArgs e)
        {
            // A new Function is built from scratch rather than copied from the user's rights, and
            // only the target type is set on it.
            ValvoNia.Base.Function FncBis = new ValvoNia.Base.Function();
            FncBis.TypeFunction = typeof(FormWeightAnalysisManager);

            #region Spécifique
            // Creation, modification and deletion are all turned off, so the weight analysis opens
            // in read-only mode whatever the user's rights.
            FncBis.bDelete = false;
            FncBis.bCreation = false;
            FncBis.bModification = false;
            #endregion

            // The returned manager is not kept, so no event is handled when it closes.
            base.SendRibbonDroitManager(FncBis);
        }

        #endregion
    }
}
