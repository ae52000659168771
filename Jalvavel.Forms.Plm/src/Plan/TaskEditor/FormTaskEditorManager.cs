namespace Jalvavel.Forms.Plm.Plan.TaskEditor
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using DevComponents.Editors;
    using ValvoNia.Base;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using static ValvoNia.UI.Variables;
    using NormeLin;
    using NormeLin.Base.Project;
    using NormeLin.Plm.Plan.PlanningProject;
    using NormeLin.Plm.Plan.Task;
    using NormeLin.Plm.Plan.TaskItem;
    using NormeLin.Plm.Drawing;
    using NormeLin.Plm.WorkResource.Resource;
    using ElnoRa;
    using ElnoRa.Data;
    using Jalvavel.Forms.Data;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Représente le gestionnaire de la fenêtre d'édition de la tâche.
    /// </summary>
    public class FormTaskEditorManager : FormEditBindingSourceManager<FormTaskEditor>
    {
        #region Fields

        /// <summary>
        /// Type de lien (liaison avec un projet ou liaison avec une tâche).
        /// </summary>
        private PlanningProjectBindingType bindingType;

        /// <summary>
        /// Mode d'affichage de la fenêtre d'édition (création ou modification).
        /// </summary>
        private PlanningProjectMode mode;

        /// <summary>
        /// Types de ressource disponibles.
        /// </summary>
        private ResourceTypeCollection resType;

        /// <summary>
        /// Envènement lorsqu'une nouvelle tâche est crée.
        /// </summary>
        private AddedNewEventHandler addedNew;

        /// <summary>
        /// Liste des ressources.
        /// </summary>
        private Resource_Table rscTable;

        /// <summary>
        /// Ressources déjà attribuées sur la tâche
        /// </summary>
        private HashSet<int> rscAssigned;

        /// <summary>
        /// Ressources liées à la tâche lors du dernier remplissage des listes.
        /// </summary>
        private HashSet<int> rscLinked = new HashSet<int>();

        /// <summary>
        /// Clef de la tâche en cours.
        /// </summary>
        private int tskKey = -1;

        /// <summary>
        /// Type de la ressource de la tâche en cours.
        /// </summary>
        private int rscTyp = -1;

        /// <summary>
        /// Clef du projet de la tâche en cours.
        /// </summary>
        private int planProjectBindingId = -1;

        #endregion

        #region Events

        /// <summary>
        /// Evènement lorsqu'une nouvelle tâche est crée.
        /// </summary>
        public event AddedNewEventHandler AddedNew
        {
            add => addedNew += value;
            remove => addedNew -= value;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="bs">Source d'éléments du formulaire.</param>
        /// <param name="rscTable">Liste des ressources disponibles dans le projet de la tâche en cours.</param>
        /// <param name="planProjectBindingId">Clef du projet pour lequel on saisit cette tâche.</param>
        /// <param name="mode">Mode de fonctionnement (création ou modification).</param>
        /// <param name="planProjectBindingType">Type de liaison (liaison avec un projet ou liaison avec une tâche).</param>
        public FormTaskEditorManager(BindingSource bs, Resource_Table rscTable, int planProjectBindingId, PlanningProjectMode mode, PlanningProjectBindingType planProjectBindingType)
        {
            // Sauvegarde paramètres
            this.mode = mode;
            // This set is filled by UpdateRscType with the resources already used by the task's
            // items, and it is emptied again for each task.
            this.rscAssigned = new HashSet<int>();

            // Remplissage combo du type de tâche
            if (mode == PlanningProjectMode.Edition)
            {
                // Edition mode lists every resource type, so the type of an existing task can
                // always be shown. Create mode offers only the undefined ones. Any other mode
                // throws, so no path ever leaves resType null.
                this.resType = ResourceTypeCollection.GetAll();
            }
            else if (mode == PlanningProjectMode.Create)
            {
                this.resType = ResourceTypeCollection.GetOnlyUndefined();
            }
            else
            {
                throw new InvalidOperationException();
            }
            this.resType.DoTrad();
            Form.cbResType.DisplayMember = TradComboListItem.TradTextConstant;
            Form.cbResType.ValueMember = TradComboListItem.ValueConstant;
            Form.cbResType.DataSource = this.resType;

            //Préparation formatage des date
            string format = ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortDatePattern + " " + ValvoNia.Base.Variables.Culture.DateTimeFormat.ShortTimePattern;
            Form.dtiEarlyFinish.Format = eDateTimePickerFormat.Custom;
            Form.dtiEarlyFinish.CustomFormat = format;
            Form.dtiEarlyStart.Format = eDateTimePickerFormat.Custom;
            Form.dtiEarlyStart.CustomFormat = format;
            Form.dtiLateFinish.Format = eDateTimePickerFormat.Custom;
            Form.dtiLateFinish.CustomFormat = format;
            Form.dtiLateStart.Format = eDateTimePickerFormat.Custom;
            Form.dtiLateStart.CustomFormat = format;

            // Sauvegarde
            this.rscTable = rscTable;

            // Validation des champs obligatoires
            champobligatoire.Clear();
            // The task name is the only field that must be filled in.
            champobligatoire.Add(new Control[] { Form.tbName });

            // Affichage de l'onglet général
            Form.tsDetails.SelectedTab = Form.tiGeneral;

            //Liaison avec le projet/la tâche
            this.planProjectBindingId = planProjectBindingId;
            this.bindingType = planProjectBindingType;
            // The link must be set before SetBindingSource, because UpdateLink binds to
            // bsFormEdit.
            UpdateLink();

            // Init BindingSource
            SetBindingSource(bs);

            // Init grid of dependancies
            UpdateGridDepend();

            // Init combo type de ressource
            UpdateRscType();

            // Init des source/dest de ressources
            UpdateRessourceSourceDest();
        }

        #endregion

        #region Override

        /// <summary>
        /// Création d'une nouvelle tâche.
        /// </summary>
        protected override void AddNew()
        {
            // This event is raised after base.AddNew, so handlers receive the new current row.
            // That row may be null if Current is not a Task_Row.
            base.AddNew();

            NormeLin.Plm.Plan.Task.Task_Row taskRow = Form.bsFormEdit.Current as NormeLin.Plm.Plan.Task.Task_Row;
            OnAddedNew(taskRow);

            UpdateGridDepend();
        }

        /// <summary>
        /// Gestion des événements.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            //Action lorsqu'on clique dans la liste des gestionnaires de tâches.
            Form.bsFormEdit.CurrentChanged += BindingSource_CurrentChanged;

            //Action lorsqu'on clique dans la liste des gestionnaires de tâches.
            Form.bsFormEdit.CurrentItemChanged += BindingSource_CurrentItemChanged;

            //Action lorsque la fenêtre s'affiche.
            Form.Shown += FormTaskEditor_Shown;

            //Action lorsqu'on sélectionne le lien ou déselectionne le lien.
            Form.dbstbTaskBinding.Enter += DbstbRefConstituant_Enter;
        }

        /// <summary>
        /// Arrêt de la gestion des événements.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            //Action lorsqu'on clique dans la liste des gestionnaires de tâches.
            Form.bsFormEdit.CurrentChanged -= BindingSource_CurrentChanged;

            //Action lorsqu'on clique dans la liste des gestionnaires de tâches.
            Form.bsFormEdit.CurrentItemChanged -= BindingSource_CurrentItemChanged;

            //Action lorsque la fenêtre s'affiche.
            Form.Shown -= FormTaskEditor_Shown;

            //Action lorsqu'on sélectionne le lien ou déselectionne le lien.
            Form.dbstbTaskBinding.Enter -= DbstbRefConstituant_Enter;
        }

        /// <summary>
        /// Ajout d'un élément
        /// </summary>
        /// <param name="taskRow">Ligne de la tâche.</param>
        protected virtual void OnAddedNew(Task_Row taskRow)
        {
            if (addedNew != null)
            {
                addedNew(this, new AddedNewEventArgs(taskRow));
            }
        }

        #endregion

        #region Events

        #region Form

        /// <summary>
        /// Méthode appelée lorsque la fenêtre s'affiche.
        /// </summary>
        /// <param name="sender">Objet en relation avec cette événement.</param>
        /// <param name="e">Détails sur l'événement.</param>
        private void FormTaskEditor_Shown(object sender, EventArgs e)
        {
            Form.tbName.Focus();
        }

        #endregion

        /// <summary>
        /// Mettre à jour les dépendances et les ressources de la tâche en cours.
        /// </summary>
        /// <param name="sender">Objet en relation avec cette événement.</param>
        /// <param name="e">Détails sur l'événement.</param>
        private void BindingSource_CurrentChanged(object sender, EventArgs e)
        {
            UpdateGridDepend();
            UpdateRscType();
            UpdateRessourceSourceDest();
        }

        /// <summary>
        /// Méthode appelée lorsque l'on action sélectionne une tâche de tableau.
        /// </summary>
        /// <param name="sender">Objet en relation avec cette événement.</param>
        /// <param name="e">Détails sur l'événement.</param>
        private void BindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            // This tracks the task key and resource type so the resource lists are rebuilt only
            // when the type of the same task changes. A move to another task just records its
            // values here, because CurrentChanged already rebuilds the lists for the new row.
            NormeLin.Plm.Plan.Task.Task_Row taskRow = Form.bsFormEdit.Current as NormeLin.Plm.Plan.Task.Task_Row;
            if (taskRow != null)
            {
                // ToInt32(0) maps a missing key to 0, so all new rows without an id share the key
                // 0.
                if (taskRow.TSK_ID.ToInt32(0) != tskKey)
                {
                    tskKey = taskRow.TSK_ID.ToInt32(0);
                    rscTyp = taskRow.RSC_TYP.ToInt32(0);
                }
                else if (taskRow.RSC_TYP.ToInt32(0) != rscTyp)
                {
                    // Le type de ressource a changé : mise à jour des ressources proposées
                    rscTyp = taskRow.RSC_TYP.ToInt32(0);
                    UpdateRessourceSourceDest();
                }
            }
            else
            {
                // With no current row, -1 makes sure the next row that becomes current is treated
                // as a new task.
                tskKey = -1;
                rscTyp = -1;
            }            
        }

        #region Check source dest row

        /// <summary>
        /// Drops a resource from the current task's allowed list when it is moved out of the
        /// destination list; nothing happens when there is no current task or the resource was not
        /// in the list.
        /// </summary>
        private void SdResourceAllowed_DestRemove(object sender, ElnoRa.Data.SPRowMoveEventArgs e)
        {
            int rscId = e.Key.ToInt32(0);
            NormeLin.Plm.Plan.Task.Task_Row taskRow = Form.bsFormEdit.Current as NormeLin.Plm.Plan.Task.Task_Row;
            if (taskRow != null)
            {
                if (taskRow.InclRsc.Contains(rscId))
                {
                    taskRow.InclRsc.Remove(rscId);
                }
            }
        }

        /// <summary>
        /// Adds a resource to the current task's allowed list when it is moved into the destination
        /// list, but only if its schedule type is allowed in the current mode or it was already
        /// linked to the task when the lists were filled.
        /// </summary>
        private void SdResourceAllowed_DestAdd(object sender, ElnoRa.Data.SPRowMoveEventArgs e)
        {
            int rscId = e.Key.ToInt32(0);

            // The key comes from a row listed from rscTable, so the lookup is expected to find it;
            // a key missing from the table would leave rscRow null and throw on the next line.
            Resource_Row rscRow = this.rscTable.FindPrimaryKey(rscId);

            bool isUsable = false;
            if (rscRow.ScheduleType == ResourceScheduleType.Assigned || this.rscLinked.Contains(rscId))
            {
                isUsable = true;
            }
            // This is the same rule UpdateRessourceSourceDest uses to list a resource: Assigned
            // always, Calendar only in Edition, Effort only in Create. Keep the two conditions in
            // step, or a resource could be shown but refused, or accepted but never shown.
            if (!isUsable && (rscRow.ScheduleType != ResourceScheduleType.Calendar || this.mode != PlanningProjectMode.Edition) && (rscRow.ScheduleType != ResourceScheduleType.Effort || this.mode != PlanningProjectMode.Create))
            {
                return;
            }

            NormeLin.Plm.Plan.Task.Task_Row taskRow = Form.bsFormEdit.Current as NormeLin.Plm.Plan.Task.Task_Row;
            if (taskRow != null)
            {
                // The check keeps InclRsc free of duplicates when the same resource is moved in
                // more than once.
                if (!taskRow.InclRsc.Contains(rscId))
                {
                    taskRow.InclRsc.Add(rscId);
                }
            }
        }

        #endregion

        /// <summary>
        /// Méthode appelée lorsque l'on change de gestionnaire
        /// </summary>
        /// <param name="sender">Objet en relation avec cette événement.</param>
        /// <param name="e">Détails sur l'événement.</param>
        private void DbstbRefConstituant_Enter(object sender, EventArgs e)
        {
            // The picker for the bound item is restricted by the chosen project each time it gets
            // focus. In Project mode the restriction uses the key field; in Task mode it uses a
            // key element built from the project's text and id. The other lock value is cleared so
            // that only one restriction applies.
            switch (bindingType)
            {
                case PlanningProjectBindingType.Project:
                    Form.dbstbTaskBinding.UserControlLockField1 = Form.dbstbPlanProjectBinding.ValeurCleInt;
                    Form.dbstbTaskBinding.UserControlLockKey1 = null;
                    break;

                case PlanningProjectBindingType.Task:
                    Form.dbstbTaskBinding.UserControlLockField1 = null;
                    Form.dbstbTaskBinding.UserControlLockKey1 = new Element(Form.dbstbPlanProjectBinding.Text, Form.dbstbPlanProjectBinding.ValeurCleInt.ToInt32(0));
                    break;

                default:
                    break;
            }
        }

        #endregion

        #region UPDATE Panel

        /// <summary>
        /// Mettre à jour les dépendances selon la tâche.
        /// </summary>
        private void UpdateGridDepend()
        {
            Task_Row dataRow = this.form.bsFormEdit.Current as Task_Row;
            if (dataRow != null)
            {
                // The columns are built only once, the first time a task is shown. Later calls
                // just rebind the data source, so the mode is read only at that first build.
                if (this.form.sgDepend.PrimaryGrid.Columns.Count <= 0)
                {
                    this.form.sgDepend.PrimaryGrid.AutoGenerateColumns = false;
                    this.form.sgDepend.PrimaryGrid.RowHeaderWidth = 16;
                    this.form.sgDepend.PrimaryGrid.ColumnHeader.RowHeight = 24;
                    this.form.sgDepend.PrimaryGrid.Name = "";
                    this.form.sgDepend.PrimaryGrid.AllowRowDelete = false;
                    this.form.sgDepend.PrimaryGrid.AllowRowInsert = false;
                    this.form.sgDepend.PrimaryGrid.KeyboardEditMode = KeyboardEditMode.EditProgrammatically;
                    this.form.sgDepend.PrimaryGrid.MouseEditMode = MouseEditMode.SingleClick;

                    GridColumn dataGridViewColumn0 = new GridColumn(Traduction.TradWord("Etat"));
                    dataGridViewColumn0.DataPropertyName = Tsk_Links.Tsk_link_status;
                    dataGridViewColumn0.ReadOnly = true;
                    dataGridViewColumn0.Width = 130;
                    dataGridViewColumn0.CellStyles.Default.Background.Color1 = ColorTable.DataGridView.RowNormalBackground.Start;
                    dataGridViewColumn0.CellStyles.Default.Background.Color2 = ColorTable.DataGridView.RowNormalBackground.Start;
                    this.form.sgDepend.PrimaryGrid.Columns.Add(dataGridViewColumn0);

                    GridColumn dataGridViewColumnCheck = new GridColumn(Traduction.TradWord(""));
                    dataGridViewColumnCheck.Width = 80;
                    dataGridViewColumnCheck.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                    dataGridViewColumnCheck.DataPropertyName = "";
                    // The link columns can be edited only in Create mode. In other modes they are
                    // read-only and use the normal row colour.
                    if (this.mode != PlanningProjectMode.Create)
                    {
                        dataGridViewColumnCheck.ReadOnly = true;
                        dataGridViewColumnCheck.CellStyles.Default.Background.Color1 = ColorTable.DataGridView.RowNormalBackground.Start;
                        dataGridViewColumnCheck.CellStyles.Default.Background.Color2 = ColorTable.DataGridView.RowNormalBackground.Start;
                    }
                    else
                    {
                        dataGridViewColumnCheck.ReadOnly = false;
                        dataGridViewColumnCheck.CellStyles.Default.Background.Color1 = Color.White;
                        dataGridViewColumnCheck.CellStyles.Default.Background.Color2 = Color.White;
                    }
                    dataGridViewColumnCheck.EditorType = typeof(GridCheckBoxXEditControl);
                    this.form.sgDepend.PrimaryGrid.Columns.Add(dataGridViewColumnCheck);

                    GridColumn dataGridViewColumn1 = new GridColumn(Traduction.TradWord("TypeTskPred"));
                    dataGridViewColumn1.DataPropertyName = Tsk_Links.Typ_tsk_pred;
                    if (this.mode != PlanningProjectMode.Create)
                    {
                        dataGridViewColumn1.ReadOnly = true;
                        dataGridViewColumn1.CellStyles.Default.Background.Color1 = ColorTable.DataGridView.RowNormalBackground.Start;
                        dataGridViewColumn1.CellStyles.Default.Background.Color2 = ColorTable.DataGridView.RowNormalBackground.Start;
                    }
                    else
                    {
                        dataGridViewColumn1.ReadOnly = false;
                        dataGridViewColumn1.CellStyles.Default.Background.Color1 = Color.White;
                        dataGridViewColumn1.CellStyles.Default.Background.Color2 = Color.White;
                    }
                    dataGridViewColumn1.EditorType = typeof(GridTaskPredTypeComboXEditControl);
                    dataGridViewColumn1.Width = 130;
                    this.form.sgDepend.PrimaryGrid.Columns.Add(dataGridViewColumn1);

                    GridColumn dataGridViewColumn2 = new GridColumn(Traduction.TradWord("Avance"));
                    dataGridViewColumn2.DataPropertyName = Tsk_Links.Avance;
                    if (this.mode != PlanningProjectMode.Create)
                    {
                        dataGridViewColumn2.ReadOnly = true;
                        dataGridViewColumn2.CellStyles.Default.Background.Color1 = ColorTable.DataGridView.RowNormalBackground.Start;
                        dataGridViewColumn2.CellStyles.Default.Background.Color2 = ColorTable.DataGridView.RowNormalBackground.Start;
                    }
                    else
                    {
                        dataGridViewColumn2.ReadOnly = false;
                        dataGridViewColumn2.CellStyles.Default.Background.Color1 = Color.White;
                        dataGridViewColumn2.CellStyles.Default.Background.Color2 = Color.White;
                    }
                    dataGridViewColumn2.EditorType = typeof(GridLagEditControl);
                    dataGridViewColumn2.Width = 80;
                    this.form.sgDepend.PrimaryGrid.Columns.Add(dataGridViewColumn2);
                }

                BindingSource temp = null;
                // The row's own LinksBs is used when there is one, so edits stay in that row.
                // Otherwise a new BindingSource is made for each call, wrapping the row's links.
                if (dataRow.LinksBs != null)
                {
                    temp = dataRow.LinksBs as BindingSource;
                }
                else
                {
                    temp = new BindingSource();
                    temp.DataSource = dataRow.Links.All;
                }
                this.form.sgDepend.PrimaryGrid.DataSource = temp;
            }
            else
            {
                // With no current task, the grid is detached so that it does not keep showing the
                // links of the previous task.
                this.form.sgDepend.PrimaryGrid.DetachDataSource(false);
            }
        }

        /// <summary>
        /// Mettre à jour
        /// </summary>
        private void UpdateRessourceSourceDest()
        {
            //Désactiver les évènements
            Form.sdResourceAllowed.DestAdd -= SdResourceAllowed_DestAdd;
            Form.sdResourceAllowed.DestRemove -= SdResourceAllowed_DestRemove;

            Task_Row taskRow = Form.bsFormEdit.Current as Task_Row;

            Form.sdResourceAllowed.EnTeteDestination = "RessourcesUtilisées";
            Form.sdResourceAllowed.EnTeteSource = "RessourcesDisponibles";
            Form.sdResourceAllowed.Clear();
            this.rscLinked.Clear();

            List<int> deletedRscList = new List<int>();

            if (taskRow != null)
            {
                //Sélection des ressources affectées à la tâche
                foreach (var rsc in this.rscTable)
                {
                    // Only resources whose type matches the task's resource type are offered. All
                    // other resources are gathered and then taken off the task below.
                    if (rsc.RSC_TYP.ToInt32(0) == taskRow.RSC_TYP.ToInt32(0))
                    {
                        string rsc_name = rsc.RSC_NAM.ToString();
                        string rsc_id = rsc.RSC_ID.ToString();
                        bool rscHasLink = false;
                        if (taskRow.InclRsc.Contains(rsc.RSC_ID.ToInt32(0)))
                        {
                            rscHasLink = true;
                            this.rscLinked.Add(rsc.RSC_ID.ToInt32(0));
                        }

                        bool addInSource = false;
                        if (rscAssigned.Contains(rsc.RSC_ID.ToInt32(0)))
                        {
                            addInSource = true;
                        }

                        // A resource already linked to the task is always shown, even when its
                        // schedule type would not be offered in this mode, so an existing link
                        // stays visible. It goes in the destination list when linked and in the
                        // source list otherwise.
                        if (rscHasLink || rsc.ScheduleType == ResourceScheduleType.Assigned || (rsc.ScheduleType == ResourceScheduleType.Calendar && this.mode == PlanningProjectMode.Edition) || (rsc.ScheduleType == ResourceScheduleType.Effort && this.mode == PlanningProjectMode.Create))
                        {
                            // addInSource is true for resources already used by the task's items,
                            // as collected by UpdateRscType. Call UpdateRscType before this method
                            // so that rscAssigned is current.
                            Form.sdResourceAllowed.AddToListView(rsc_id, rsc_name, rscHasLink ? ElnoRa.Data.SourceDest.TargetLv.Dest : ElnoRa.Data.SourceDest.TargetLv.Source, false, addInSource);
                        }
                    }
                    else
                    {
                        // Ressources d'un type de ressource différent de celui de la tâche
                        deletedRscList.Add(rsc.RSC_ID.ToInt32(0));
                    }
                }

                //Retirer de la tâche les ressources d'un type de ressource différent
                foreach (int rscIdSelected in deletedRscList)
                {
                    if (taskRow.InclRsc.Contains(rscIdSelected))
                    {
                        taskRow.InclRsc.Remove(rscIdSelected);
                    }
                }
            }

            // Activer les évènements
            Form.sdResourceAllowed.DestAdd += SdResourceAllowed_DestAdd;
            Form.sdResourceAllowed.DestRemove += SdResourceAllowed_DestRemove;
        }

        /// <summary>
        /// Mettre à jour le lien de la tâche en cours.
        /// </summary>
        private void UpdateLink()
        {
            // Links are shown only when a new task is created with a binding type and a positive
            // project key. In every other case, including Edition mode or a key of 0 or -1, the
            // link controls are hidden.
            if (this.bindingType != PlanningProjectBindingType.Null && this.planProjectBindingId > 0 && this.mode == PlanningProjectMode.Create)
            {
                Form.dbstbPlanProjectBinding.Visible = true;
                Form.dbstbTaskBinding.ModeRequete = true;
                Form.dbstbTaskBinding.Visible = true;
                Form.lblPlanProjectBinding.Visible = true;
                Form.lblTaskBinding.Visible = true;

                PlanningProjectBindingType planProjectBindingType = this.bindingType;

                if (planProjectBindingType == PlanningProjectBindingType.Project)
                {
                    Form.lblPlanProjectBinding.Text = "DessinRattache";
                    Form.lblTaskBinding.Text = "Gestionnaires";

                    //Lien
                    Form.dbstbTaskBinding.Requete = Project_Factory.sRequeteGetByCpyIdCntIdComId(-1, this.planProjectBindingId, -1, false, true, false, null, false, false, false);
                    Form.dbstbTaskBinding.Table = Project_Table.DefaultTableName;
                    Form.dbstbTaskBinding.Champ = Project_Table.NameColumnName;
                    Form.dbstbTaskBinding.ChampCle = Project_Table.IdColumnName;
                    Form.dbstbTaskBinding.Titre = "Gestionnaires";

                    // Information sur la table sélectionnée,le champ proposé par défaut (recherche simple, sur le premier champ qui sera affiché) et  la clé primaire 
                    Form.dbstbTaskBinding.UserControlCreationType = typeof(FormProjectManager);
                    // A binding is added each time this method runs. It is called only from the
                    // constructor, so the control is bound once; calling it again would add a
                    // second binding to the same property.
                    Form.dbstbTaskBinding.DataBindings.Add(new Binding(nameof(DBSearchTextBox.ValeurCleInt), Form.bsFormEdit, Project_Table.IdColumnName, true, DataSourceUpdateMode.OnPropertyChanged));

                    //Projet
                    Form.dbstbPlanProjectBinding.Table = Project_Table.DefaultTableName;
                    Form.dbstbPlanProjectBinding.Champ = Project_Table.WordingColumnName;
                    Form.dbstbPlanProjectBinding.ChampCle = Project_Table.IdColumnName;
                    Form.dbstbPlanProjectBinding.Titre = "DessinRattache";
                }
                else if (planProjectBindingType == PlanningProjectBindingType.Task)
                {
                    Form.lblPlanProjectBinding.Text = "Gestionnaires";
                    Form.lblTaskBinding.Text = "GedRayonNom";

                    //Dessin
                    Form.dbstbTaskBinding.Requete = Drawing_Factory.sRequeteDrawingForProject(this.planProjectBindingId, false);
                    Form.dbstbTaskBinding.Table = Drawing_Table.DefaultTableName;
                    Form.dbstbTaskBinding.Champ = Drawing_Table.WordingColumnName;
                    Form.dbstbTaskBinding.ChampCle = Drawing_Table.IdColumnName;
                    Form.dbstbTaskBinding.Titre = "GedRayonNom";

                    // Information sur la table sélectionnée,le champ proposé par défaut (recherche simple, sur le premier champ qui sera affiché) et  la clé primaire 
                    Form.dbstbTaskBinding.UserControlCreationType = typeof(FormDrawingManager);
                    Form.dbstbTaskBinding.DataBindings.Add(new Binding(nameof(DBSearchTextBox.ValeurCleInt), Form.bsFormEdit, Drawing_Table.IdColumnName, true, DataSourceUpdateMode.OnPropertyChanged));

                    //Projet
                    Form.dbstbPlanProjectBinding.Table = Project_Table.DefaultTableName;
                    Form.dbstbPlanProjectBinding.Champ = Project_Table.NameColumnName;
                    Form.dbstbPlanProjectBinding.ChampCle = Project_Table.IdColumnName;
                    Form.dbstbPlanProjectBinding.Titre = "Gestionnaires";
                }

                //Contenu des listes
                Form.dbstbPlanProjectBinding.ValeurCleInt = this.planProjectBindingId;
            }
            else
            {
                //Masque les liens
                Form.dbstbPlanProjectBinding.Visible = false;
                Form.lblPlanProjectBinding.Visible = false;
                Form.dbstbTaskBinding.Visible = false;
                Form.lblTaskBinding.Visible = false;
            }
        }

        /// <summary>
        /// Mettre à jour
        /// </summary>
        private void UpdateRscType()
        {
            bool rscTypeEditable = true;

            Task_Row taskRow = this.Form.bsFormEdit.Current as Task_Row;

            // rscAssigned is rebuilt for each current task; UpdateRessourceSourceDest reads it, so
            // this method must run first, as the constructor and CurrentChanged do.
            rscAssigned.Clear();
            if (taskRow != null)
            {
                tskKey = taskRow.TSK_ID.ToInt32(0);
                // A task that has items keeps its resource type, and the resources used by those
                // items are gathered so they can be flagged in the source list.
                if (taskRow.HAS_TASK_ITEM.ToInt32(0) > 0)
                {
                    //Si la tâche a des sous tâches, on ne peut pas changer le type de ressource de la tâche.
                    rscTypeEditable = false;                    
                    rscTyp = taskRow.RSC_TYP.ToInt32(0);
                    
                    foreach(TaskItem_Row taskItemRow in NormeLin.Plm.Plan.TaskItem.TaskItem_Factory.GetByTskId(taskRow.TSK_ID.ToInt32(0)))
                    {
                        // The HashSet already ignores duplicates, so this check only avoids a
                        // second lookup.
                        if (!rscAssigned.Contains(taskItemRow.RSC_ID.ToInt32(0)))
                        {
                            rscAssigned.Add(taskItemRow.RSC_ID.ToInt32(0));
                        }
                    }
                }
            }

            // Mettre à jour l'état de la combobox pour le type de ressource
            Form.cbResType.Enabled = rscTypeEditable && this.mode == PlanningProjectMode.Create;

            // Mettre à jour l'état des zones de texte
            Form.dtiEarlyFinish.Enabled = this.mode == PlanningProjectMode.Create;
            Form.tbmEffortTime.Enabled = this.mode == PlanningProjectMode.Create;
            Form.tbmEffortWeight.Enabled = this.mode == PlanningProjectMode.Create;
            // In Edition mode the resource lists are read-only, so the DestAdd and DestRemove
            // rules for Edition are not reached through the control.
            Form.sdResourceAllowed.SetReadOnly(this.mode == PlanningProjectMode.Edition);
            Form.dtiEarlyStart.Enabled = this.mode == PlanningProjectMode.Create;
            Form.dtiLateStart.Enabled = this.mode == PlanningProjectMode.Create;
            Form.dtiLateFinish.Enabled = this.mode == PlanningProjectMode.Create;
        }

        #endregion
    }
}
