/*
 * Shows the rows of one project's phase view in a grid so that each row can be given a job and a
 * phase, for one launch level at a time: drawing, assembly or part. Ticking a level box sets
 * _launch and reloads the grid; the grid's begin, loading and completed load events then build the
 * lookup queries, fetch the PhaseView_Table, and swap it into SpDatabase as _tab. The search boxes
 * _ucJob and _ucPhase share query strings with the grid's "JobsInVehicules" and "Phases" columns,
 * so choosing a phase narrows the jobs offered in both. btnOkJob either writes the chosen job and
 * phase into the selected rows or, with the merge box ticked, combines the details of the checked
 * jobs into one target job and saves them. The _bStop flag lets OnChangeParameters tick the level
 * boxes without starting a reload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.Job;
using NormeLin.Plm.JobDet;
using NormeLin.Plm.Phase;
using NormeLin.Plm.PhaseView;
using Jalvavel.Forms.Data;
using MessageBox = ElnoRa.MessageBox;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Works on the FormPhaseComposer held in the base class's form field, and reaches every
    /// control through it.
    /// </summary>
    public class FormPhaseComposerManager : FormStandardManager<FormPhaseComposer>
    {
        #region private

        /// <summary>
        /// Table last loaded into the grid. It stays in SpDatabase while it is current and is
        /// removed when a new load replaces it. It is null until the first load completes.
        /// </summary>
        private PhaseView_Table _tab;
        private MultiThreading _multiThreading;

        private DBSearchTextBox _ucJob, _ucPhase;
        /// <summary>
        /// Current launch level, first taken from Param.Lancement. It chooses which rows the loader
        /// fetches, which grid columns are shown, and what the job query returns.
        /// </summary>
        private ParamLancement _launch = Param.Lancement;
        /// <summary>
        /// Set while OnChangeParameters ticks the level boxes, so CheckBoxChangeEvent ignores those
        /// changes and does not reload the grid.
        /// </summary>
        private bool _bStop;
        /// <summary>
        /// Sum of PCE_PDS over the selected rows. It is recomputed on every selection change.
        /// </summary>
        private double _somWeight;
        private int _selectCount;
        /// <summary>
        /// Formats weights for the status text, in Param.Unite with two decimals.
        /// </summary>
        private readonly UnitConverter _unit;

        #endregion
        #region constructeur
        /// <summary>
        /// The order of steps matters. Both search boxes must exist before CreateColumns, because
        /// the grid's lookup columns copy their Table and Champ. The level boxes are set through
        /// OnChangeParameters before any handler is attached.
        /// </summary>
        public FormPhaseComposerManager()
        {
            _unit = new UnitConverter
                    {
                        SP_Unite = Param.Unite,
                        SP_Nb_Decimale = 2,
                        SP_Type = MeasurementType.Poids
                    };

            _bStop = false;
            DisableBtnDelete = true;
            DisableBtnNew = true;

            _multiThreading = new MultiThreading(form.dgvPhaseComposer);

            // _bStop is raised inside this call, so ticking the matching level box here does not
            // start a load. The first load happens in FormVisible.
            OnChangeParameters(Param.Lancement);

            CreateUcJob();
            CreateUcPhase();
            CreateColumns();
            form.dgvPhaseComposer.SupportFiltering = true;
            // No rows are loaded yet at this point, so the weight button starts disabled.
            // RowsAdded enables it later.
            BtnWeightJobAutoEnabled();
        }
        #endregion
        #region publique
        /// <summary>
        /// Loads the grid when the form becomes visible. If Focus returns false, the grid is set as
        /// ActiveControl so it still gets focus.
        /// </summary>
        protected override void FormVisible()
        {
            form.dgvPhaseComposer.LoadDataAuto();
            if (!form.dgvPhaseComposer.Focus())
                form.ActiveControl = form.dgvPhaseComposer;
        }

        /// <summary>
        /// Reloads after the base save so the grid shows the values that were stored.
        /// </summary>
        protected override void AfterSave()
        {
            base.AfterSave();

            form.dgvPhaseComposer.LoadDataAuto();
        }

        /// <summary>
        /// Has the binding source reread its list (without a schema change), so the bound controls
        /// show the current item values again.
        /// </summary>
        protected override void Cancel()
        {
            form.bsPhaseView.ResetBindings(false);
        }

        /// <summary>
        /// If any row of _tab reports HasError, the user is asked whether to go on. Choosing Cancel
        /// sets e.Cancel and stops the save; OK lets it run.
        /// </summary>
        protected override void BeforeSave(CancelEventArgs e)
        {
            base.BeforeSave(e);

            if (_tab.Any(r => r.HasError))
                e.Cancel = MessageBox.Show(Traduction.TradWord("Vous avez laissé des cellules vide, cela engendrer des erreurs lors de la sauvegarde. Voulez-vous continuer ?"),
                                           Traduction.TradWord("Avertissement"), SP_Message_Image.Warning,
                                           MessageBoxButtons.OKCancel) == DialogResult.Cancel;
        }

        /// <summary>
        /// Waits for a running background load to finish before the base close goes ahead.
        /// </summary>
        protected override void BeforeClose()
        {
            if (form.bgwLoadData.IsBusy)
                form.bgwLoadData.Join();

            base.BeforeClose();
        }

        /// <summary>
        /// Attaches the handlers for the check boxes, buttons, grid load cycle and both search
        /// boxes, after the base handlers.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            // All four boxes share one handler, which tells them apart by sender.
            form.cbDrawing.CheckedChanged += CheckBoxChangeEvent;
            form.cbAssembly.CheckedChanged += CheckBoxChangeEvent;
            form.cbPart.CheckedChanged += CheckBoxChangeEvent;
            form.cbFusion.CheckedChanged += CheckBoxChangeEvent;
            form.btnWeightJobAuto.Click += btnWeightJobAuto_Click;
            form.tsBtnSave.EnabledChanged += tsBtnSave_EnabledChange;
            _ucPhase.PropertyChanged += ucPhase_PropertyChanged;

            form.ecCle0.Enter += ecCle0_Enter;
            form.dgvPhaseComposer.LoadDataAutoCompleted += dgvPhaseComposer_LoadDataAutoCompleted;
            form.dgvPhaseComposer.LoadingDataAuto += dgvPhaseComposer_LoadingDataAuto;
            form.dgvPhaseComposer.RowsAdded += dgvPhaseComposer_RowsAdded;
            form.dgvPhaseComposer.RowsRemoved += dgvPhaseComposer_RowsRemoved;
            form.dgvPhaseComposer.BeginLoadDataAuto += dgvPhaseComposer_BeginLoadDataAuto;
            form.dgvPhaseComposer.SelectionChanged += dgvPhaseComposerSelectionChanged;
            form.dgvPhaseComposer.CurrentCellChanged += dgvPhaseComposer_CurrentCellChanged;
            form.btnOkJob.Click += btnOkJob_Click;
            form.dgvPhaseComposer.ClickBtnNewInDataBase += dgvPhaseComposer_ClickBtnNewInDataBase;
            form.btnRefresh.Click += btnRefresh_Click;

            // The Load handlers of the search boxes set the form each box creates and attach its
            // UserControlTypeBeforeOpen handler.
            _ucJob.KeySelected += ucJob_KeySelected;
            _ucJob.Load += ucJob_Load;
            _ucJob.FrmSelectionBeforeOpen += _ucJob_FrmSelectionBeforeOpen;
            _ucPhase.FrmSelectionBeforeOpen += _ucPhase_FrmSelectionBeforeOpen;
            _ucPhase.KeySelected += ucPhase_KeySelected;
            _ucPhase.Load += ucPhase_Load;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            form.cbDrawing.CheckedChanged -= CheckBoxChangeEvent;
            form.cbAssembly.CheckedChanged -= CheckBoxChangeEvent;
            form.cbPart.CheckedChanged -= CheckBoxChangeEvent;
            form.cbFusion.CheckedChanged -= CheckBoxChangeEvent;
            form.btnWeightJobAuto.Click -= btnWeightJobAuto_Click;
            form.tsBtnSave.EnabledChanged -= tsBtnSave_EnabledChange;

            _ucPhase.PropertyChanged -= ucPhase_PropertyChanged;
            form.ecCle0.Enter -= ecCle0_Enter;
            form.dgvPhaseComposer.LoadDataAutoCompleted -= dgvPhaseComposer_LoadDataAutoCompleted;
            form.dgvPhaseComposer.LoadingDataAuto -= dgvPhaseComposer_LoadingDataAuto;
            form.dgvPhaseComposer.BeginLoadDataAuto -= dgvPhaseComposer_BeginLoadDataAuto;
            form.dgvPhaseComposer.SelectionChanged -= dgvPhaseComposerSelectionChanged;
            form.dgvPhaseComposer.CurrentCellChanged -= dgvPhaseComposer_CurrentCellChanged;
            form.btnOkJob.Click -= btnOkJob_Click;
            form.dgvPhaseComposer.ClickBtnNewInDataBase -= dgvPhaseComposer_ClickBtnNewInDataBase;
            form.btnRefresh.Click -= btnRefresh_Click;

            _ucJob.KeySelected -= ucJob_KeySelected;
            _ucJob.Load -= ucJob_Load;
            _ucJob.FrmSelectionBeforeOpen -= _ucJob_FrmSelectionBeforeOpen;
            _ucPhase.FrmSelectionBeforeOpen -= _ucPhase_FrmSelectionBeforeOpen;
            _ucPhase.KeySelected -= ucPhase_KeySelected;
            _ucPhase.Load -= ucPhase_Load;
        }
        /// <summary>
        /// Fixes the check box heights at 14 pixels. It then adds the three merge list columns in
        /// the order LoadMerge fills them: the item text, then two subitems.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            form.cbDrawing.Size = new System.Drawing.Size(form.cbDrawing.Size.Width, 14);
            form.cbFusion.Size = new System.Drawing.Size(form.cbFusion.Size.Width, 14);
            form.cbAssembly.Size = new System.Drawing.Size(form.cbAssembly.Size.Width, 14);
            form.cbPart.Size = new System.Drawing.Size(form.cbPart.Size.Width, 14);

            form.lvMerge.ListView.Columns.Add(Traduction.TradWord("Niveau"), 250);
            form.lvMerge.ListView.Columns.Add(Traduction.TradWord("Nom du job"), 250);
            form.lvMerge.ListView.Columns.Add(Traduction.TradWord("Regroupement"), 150);
        }

        /// <summary>
        /// Recounts the selected rows, adds up their PCE_PDS, and writes both to the status text.
        /// For example, two selected rows weighing 12.5 and 7.5 give _somWeight 20. That value is
        /// passed through _unit.SetVal and followed by the translated unit label.
        /// </summary>
        private void dgvPhaseComposerSelectionChanged(object sender, EventArgs e)
        {
            _selectCount = form.dgvPhaseComposer.SelectedRow.Count;

            double weightTotal = 0;
            string msgInfo;
            string msg = Traduction.TradWord("Lignes cochés") + " : " + _selectCount;

            for (int i = 0; i < _selectCount; i++)
            {
                // Each selected row must be bound to a PhaseView_Row; any other bound type makes
                // this cast throw.
                var r = (PhaseView_Row)form.dgvPhaseComposer.SelectedRow[i].DataBoundItem;

                weightTotal += Convert.ToDouble(r.PCE_PDS);
            }

            _somWeight = weightTotal;
            msgInfo = Traduction.TradWord("Poids total") + " : " + _unit.SetVal(_somWeight) + " " + Traduction.TradWord(_unit.sLibUnit());

            SetStateString(msg + " " + msgInfo);
        }

        /// <summary>
        /// When the grid's new-in-database button is pressed, column read-only states are set
        /// according to EditGrid.
        /// </summary>
        private void dgvPhaseComposer_ClickBtnNewInDataBase(object sender, EventArgs e)
        {
            SetReadOnly(form.dgvPhaseComposer.EditGrid);
        }

        /// <summary>
        /// Fetches the phase view for the project key in ecCle0 and the current _launch. It applies
        /// the grid's filter to the table and hands the table back through e.DataSource.
        /// </summary>
        private void dgvPhaseComposer_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            var tab = PhaseView_Factory.GetByProjectId(Convert.ToInt32(form.ecCle0.ValeurCleInt), _launch);

            tab.Filter = e.Filter.Value;
            e.DataSource = tab;
        }

        /// <summary>
        /// The previous table is removed from SpDatabase before the new one is added, so this form
        /// does not leave its old table registered.
        /// </summary>
        private void dgvPhaseComposer_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            if (_tab != null) SpDatabase.Remove(_tab);

            _tab = e.DataSource as PhaseView_Table;
            if (_tab != null) SpDatabase.Add(_tab);

            // Drawing hides all three columns. Assembly shows Ouvrages and the entry port. Part
            // shows all three.
            if (_launch == ParamLancement.Drawing)
            {
                form.dgvPhaseComposer.Columns["Ouvrages"].Visible = false;
                form.dgvPhaseComposer.Columns["Port d\'entrée"].Visible = false;
                form.dgvPhaseComposer.Columns["Port de sortie"].Visible = false;
            }
            else if (_launch == ParamLancement.Assembly)
            {
                form.dgvPhaseComposer.Columns["Ouvrages"].Visible = true;
                form.dgvPhaseComposer.Columns["Port d\'entrée"].Visible = true;
                form.dgvPhaseComposer.Columns["Port de sortie"].Visible = false;
            }
            else if (_launch == ParamLancement.Part)
            {
                form.dgvPhaseComposer.Columns["Ouvrages"].Visible = true;
                form.dgvPhaseComposer.Columns["Port d\'entrée"].Visible = true;
                form.dgvPhaseComposer.Columns["Port de sortie"].Visible = true;
            }

            // The vehicle and article columns appear only for Part. The ten assembly columns
            // appear only for Assembly.
            form.dgvPhaseComposer.Columns["Véhicules"].Visible = _launch == ParamLancement.Part;
            form.dgvPhaseComposer.Columns["ArticleColumn1"].Visible = _launch == ParamLancement.Part;
            form.dgvPhaseComposer.Columns["ArticleColumn2"].Visible = _launch == ParamLancement.Part;
            form.dgvPhaseComposer.Columns["AssemblageColumn1"].Visible = _launch == ParamLancement.Assembly;
            form.dgvPhaseComposer.Columns["AssemblageColumn2"].Visible = _launch == ParamLancement.Assembly;
            form.dgvPhaseComposer.Columns["AssemblageColumn3"].Visible = _launch == ParamLancement.Assembly;
            form.dgvPhaseComposer.Columns["AssemblageColumn4"].Visible = _launch == ParamLancement.Assembly;
            form.dgvPhaseComposer.Columns["AssemblageColumn5"].Visible = _launch == ParamLancement.Assembly;
            form.dgvPhaseComposer.Columns["AssemblageColumn6"].Visible = _launch == ParamLancement.Assembly;
            form.dgvPhaseComposer.Columns["AssemblageColumn7"].Visible = _launch == ParamLancement.Assembly;
            form.dgvPhaseComposer.Columns["AssemblageColumn8"].Visible = _launch == ParamLancement.Assembly;
            form.dgvPhaseComposer.Columns["AssemblageColumn9"].Visible = _launch == ParamLancement.Assembly;
            form.dgvPhaseComposer.Columns["AssemblageColumn10"].Visible = _launch == ParamLancement.Assembly;

            // Turns back on the toolbars that BeginLoadDataAuto turned off for the duration of the
            // load.
            form.tsButtonBar.Enabled = true;
            form.bar1.Enabled = true;
            RibbonToolPanel.EnableToolButton = true;
        }
        /// <summary>
        /// Turns off the toolbars while the load runs, and rebuilds the job and phase queries for
        /// the project in ecCle0. Each query string goes to both the grid column and the matching
        /// search box, so the cells and the box offer the same choices.
        /// </summary>
        private void dgvPhaseComposer_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            string requete, requetePhase;

            form.bar1.Enabled = false;

            form.tsButtonBar.Enabled = false;
            RibbonToolPanel.EnableToolButton = false;

            // The empty third argument is what ucJobSelectChange also passes when no phase is
            // chosen.
            requete = Job_Factory.sRequeteJobEmptyOrLevel(Convert.ToInt32(form.ecCle0.ValeurCleInt), _launch, string.Empty);
            ((DbSearchTextBoxColumn)form.dgvPhaseComposer.Columns["JobsInVehicules"]).Requete = requete;
            _ucJob.Requete = requete;

            requetePhase = Phase_Factory.sRequetePhaseForProject(Convert.ToInt32(form.ecCle0.ValeurCleInt));
            ((DbSearchTextBoxColumn)form.dgvPhaseComposer.Columns["Phases"]).Requete = requetePhase;
            _ucPhase.Requete = requetePhase;
        }
        private void dgvPhaseComposer_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            BtnWeightJobAutoEnabled();
        }
        private void dgvPhaseComposer_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            BtnWeightJobAutoEnabled();
        }
        /// <summary>
        /// The auto-weight button is usable only when the grid has rows. tsBtnSave_EnabledChange
        /// also writes this flag.
        /// </summary>
        private void BtnWeightJobAutoEnabled()
        {
            form.btnWeightJobAuto.Enabled = form.dgvPhaseComposer.Rows.Count > 0;
        }
        /// <summary>
        /// Picking a job in the job box has the same effect as clicking the OK button.
        /// </summary>
        private void ucJob_KeySelected(object sender, KeySelectedEventArgs e)
        {
            btnOkJob_Click(this, new EventArgs());
        }

        /// <summary>
        /// Does nothing while _bStop is set. Ticking the merge box shows the merge panel, fills it
        /// and returns. Any other change shows the phase view again. A level box that became
        /// checked sets _launch, clears the job box, reloads the grid and validates the job box.
        /// Unchecking a level box only restores the panels.
        /// </summary>
        private void CheckBoxChangeEvent(object sender, CheckBoxChangeEventArgs e)
        {
            if (_bStop) return;

            if (sender == form.cbFusion)
            {
                if (form.cbFusion.Checked)
                {
                    form.pnlMerge.Visible = true;
                    form.pnlPhaseView.Visible = false;
                    LoadMerge();
                    return;
                }
            }
            // Reached for the level boxes and when the merge box is unchecked, so the phase grid
            // comes back into view.
            form.pnlMerge.Visible = false;
            form.pnlPhaseView.Visible = true;

            if (sender == form.cbDrawing)
            {
                if (form.cbDrawing.Checked)
                {
                    _launch = ParamLancement.Drawing;
                    // The job box is cleared before the reload and validated after it, since the
                    // job query changes with the level.
                    _ucJob.Text = "";

                    form.dgvPhaseComposer.LoadDataAuto();
                    _ucJob.Validate();
                }
            }
            else if (sender == form.cbAssembly)
            {
                if (form.cbAssembly.Checked)
                {
                    _launch = ParamLancement.Assembly;
                    _ucJob.Text = "";

                    form.dgvPhaseComposer.LoadDataAuto();
                    _ucJob.Validate();
                }
            }
            else if (sender == form.cbPart)
            {
                if (form.cbPart.Checked)
                {
                    _launch = ParamLancement.Part;
                    _ucJob.Text = "";

                    form.dgvPhaseComposer.LoadDataAuto();
                    _ucJob.Validate();
                }
            }
        }

        /// <summary>
        /// Rebuilds the merge list from the project's jobs, ordered by GroupingNumber. FAS_NAM is
        /// the item text, followed by JOB_NAM and Grouping as subitems. Tag keeps the Job_Row,
        /// which btnOkJob reads back from checked items. Every item starts unchecked.
        /// </summary>
        private void LoadMerge()
        {
            form.lvMerge.BeginUpdate();
            form.lvMerge.ListView.Items.Clear();

            var tab = Job_Factory.GetByProjectIdWithJob(form.ecCle0.ValeurCleInt.ToInt32(0));
            foreach (var job in tab.OrderBy(p => p.GroupingNumber))
            {
                ListViewItem item = new ListViewItem();
                item.SubItems.Add(job.JOB_NAM.ToString());
                item.SubItems.Add(job.Grouping);
                item.Tag = job;
                item.Checked = false;
                item.Text = job.FAS_NAM.ToString();

                form.lvMerge.ListView.Items.Add(item);
            }

            form.lvMerge.EndUpdate();
        }

        /// <summary>
        /// When the phase box becomes empty, the job box is cleared and the job query goes back to
        /// having no phase restriction.
        /// </summary>
        private void ucPhase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is DBSearchTextBox ucPhase)) return;
            if (ucPhase.Text != string.Empty) return;
            _ucJob.Text = string.Empty;
            ucJobSelectChange(string.Empty);
        }

        /// <summary>
        /// Sets FormJobManager as the form that this box creates, and attaches the handler that
        /// fills that form before it opens.
        /// </summary>
        private void ucJob_Load(object sender, EventArgs e)
        {
            _ucJob.UserControlCreationType = typeof(FormJobManager);
            _ucJob.UserControlTypeBeforeOpen += _ucJob_UserControlBeforeOpen;
        }

        /// <summary>
        /// Collapses the tools menu. It gives the form about to open the project id, the project
        /// text, and the value typed in the box.
        /// </summary>
        private void _ucJob_UserControlBeforeOpen(object sender, UserControlBeforeOpenEventArgs e)
        {
            form.tsBtnTools.Expanded = false;

            e.UserControlForm.iValeurCle0 = Convert.ToInt32(form.ecCle0.ValeurCleInt);
            e.UserControlForm.sValeurCle1 = e.sValue;
            e.UserControlForm.sValeurCle0 = form.ecCle0.Text;
        }

        private void _ucJob_FrmSelectionBeforeOpen(object sender, EventArgs e)
        {
            form.tsBtnTools.Expanded = false;
        }

        /// <summary>
        /// Clears the job box and narrows the job query to the key of the selected phase. The query
        /// is reset instead when the returned value is empty. The key is also handed to the job box
        /// as its creation parameter.
        /// </summary>
        private void ucPhase_KeySelected(object sender, KeySelectedEventArgs e)
        {
            _ucJob.Text = string.Empty;            
            ucJobSelectChange(!string.IsNullOrEmpty(e.ValeurRetour) ? e.ValeurRetourCle : string.Empty);
            _ucJob.SetUserControlCreationParameter(e.ValeurRetourCle);
        }

        /// <summary>
        /// Builds the job query for the project, the current level and a phase key (empty for
        /// none). It sets the same string on the grid's job column and on the job box, keeping the
        /// two in step.
        /// </summary>
        private void ucJobSelectChange(string sValeurCle)
        {
            var requete = Job_Factory.sRequeteJobEmptyOrLevel(Convert.ToInt32(form.ecCle0.ValeurCleInt), _launch, sValeurCle);

            ((DbSearchTextBoxColumn)form.dgvPhaseComposer.Columns["JobsInVehicules"]).Requete = requete;
            _ucJob.Requete = requete;
        }

        private void ucPhase_Load(object sender, EventArgs e)
        {
            _ucPhase.UserControlCreationType = typeof(FormPhaseManager);
            _ucPhase.UserControlTypeBeforeOpen += _ucPhase_UserControlBeforeOpen;
        }

        private void _ucPhase_UserControlBeforeOpen(object sender, UserControlBeforeOpenEventArgs e)
        {
            form.tsBtnTools.Expanded = false;

            e.UserControlForm.iValeurCle0 = Convert.ToInt32(form.ecCle0.ValeurCleInt);
            e.UserControlForm.sValeurCle0 = form.ecCle0.Text;
            e.UserControlForm.sValeurCle1 = e.sValue;
        }

        private void _ucPhase_FrmSelectionBeforeOpen(object sender, EventArgs e)
        {
            form.tsBtnTools.Expanded = false;
        }
        /// <summary>
        /// The project box query is rebuilt from CurrentCompany.ID each time the box receives
        /// focus.
        /// </summary>
        private void ecCle0_Enter(object sender, EventArgs e)
        {
            form.ecCle0.Requete = Project_Factory.sRequeteIdNamProjectWithPhaseForCompany(CurrentCompany.ID);
        }

        /// <summary>
        /// Runs in one of two modes. With the merge box ticked, it merges the checked jobs into the
        /// job named in _ucJob. Otherwise, it writes the job and phase text into every selected
        /// grid row.
        /// </summary>
        private void btnOkJob_Click(object sender, EventArgs e)
        {
            if (form.cbFusion.Checked)
            {
                //Récupérer les grouping number
                var checkItem = new List<Job_Row>();

                // Collects the Job_Row kept in the Tag of each checked list item.
                foreach (ListViewItem item in form.lvMerge.ListView.Items)
                {
                    if (item.Checked)
                        checkItem.Add(item.Tag as Job_Row);
                }

                // With nothing checked, or if either search box fails validation, the click does
                // nothing.
                if (checkItem.Count <= 0) return;
                if (!_ucJob.Validate()) return;
                if (!_ucPhase.Validate()) return;

                // The merge runs only when a target job is named. An empty job box leaves through
                // the return after this block.
                if (!string.IsNullOrEmpty(_ucJob.Text))
                {
                    // All checked jobs must share the first one's GroupingNumber. For example,
                    // checked jobs in groups 3, 3 and 4 stop here with a warning.
                    foreach (var job in checkItem)
                    {
                        if (job.GroupingNumber != checkItem[0].GroupingNumber)
                        {
                            MessageBox.Show(Traduction.TradWord("Impossible") + " : " + Traduction.TradWord("Ne pas désigner de job pour le problème") + " ",
                                            Traduction.TradWord("Erreur"),
                                            SP_Message_Image.Warning,
                                            MessageBoxButtons.OK);
                            return;
                        }
                    }
                    // The target job must not be one of the checked jobs; the check compares names
                    // as text.
                    if (checkItem.Any(p => p.JOB_NAM.ToString() == _ucJob.Text))
                    {
                        MessageBox.Show(
                            Traduction.TradWord("Le Job est déja dans le projet") + " : " + _ucJob.Text + " ",
                            Traduction.TradWord("Erreur"), SP_Message_Image.Warning, MessageBoxButtons.OK);
                        return;
                    }

                    // Loads every job detail of the project once. The same table serves for the
                    // group check, as the merge source, and as the owner of the new rows.
                    var tab = JobDet_Factory.GetByProjectId(form.ecCle0.ValeurCleInt.ToInt32(0));
                    var listAdd = new List<JobDet_Row>();
                    var jobRow = tab.FirstOrDefault(p => p.JOB_ID.ToInt32(0) == _ucJob.ValeurCle.ToInt32(0));
                    var valTest = 0;

                    // If the target job already has a detail, its GroupingNumber must match the
                    // checked group. A target job with no details passes this check.
                    if (jobRow != null && (int)jobRow.GroupingNumber != checkItem[0].GroupingNumber)
                    {
                        MessageBox.Show(Traduction.TradWord("Impossible") + " : " + Traduction.TradWord("Ne pas désigner de job pour le problème") + " ",
                                        Traduction.TradWord("Erreur"),
                                        SP_Message_Image.Warning,
                                        MessageBoxButtons.OK);
                        return;
                    }

                    if (MessageBox.Show(Traduction.TradWord("Voulez-vous vraiment regrouper les jobs dans le nouveau job ? "), Traduction.TradWord("Attention"), SP_Message_Image.Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                        return;
                    //Regroupe l'identifié des articles similaires
                    var qty = new Dictionary<int, int>();
                    // Skips details of jobs that are not checked. The first detail seen for each
                    // drawing, assembly and piece triple is kept in listAdd, and its LAN_ID seeds
                    // qty. Each later match adds its LAN_QTY to that entry. For example, piece 5
                    // with quantity 2 in one job (LAN_ID 10) and quantity 3 in another gives one
                    // kept row with qty[10] = 5.
                    foreach (var jobDetRow in tab)
                    {
                        if (!checkItem.Any(p => p.JOB_ID.ToInt32(0) == jobDetRow.JOB_ID.ToInt32(0))) continue;

                        var j = listAdd.FirstOrDefault(row => row.DWG_ID.ToInt32(0) == jobDetRow.DWG_ID.ToInt32(0) && row.ASS_ID.ToInt32(0) == jobDetRow.ASS_ID.ToInt32(0) &&
                        row.PCE_ID.ToInt32(0) == jobDetRow.PCE_ID.ToInt32(0));

                        if (j != null)
                        {
                            // valTest is the LAN_ID of the kept row for this triple, which keys
                            // the running total.
                            valTest = j.LAN_ID.ToInt32(0);
                            qty[valTest] = qty[valTest] + jobDetRow.LAN_QTY.ToInt32(0);
                        }
                        else
                        {
                            qty[jobDetRow.LAN_ID.ToInt32(0)] = jobDetRow.LAN_QTY.ToInt32(0);
                            listAdd.Add(jobDetRow);
                        }
                    }
                    //Met à jour l'identifiant des articles similaires et la quantité regroupée
                    foreach (var item in listAdd)
                    {
                        // Each kept triple becomes one new detail on the target job, with the
                        // summed quantity and the comment of the first row. The source details are
                        // left unchanged by this code.
                        var r = new JobDet_Row(tab.GetDataTable())
                        {
                            JOB_ID = _ucJob.ValeurCle.ToInt32(0),
                            PCE_ID = item.PCE_ID,
                            DWG_ID = item.DWG_ID,
                            ASS_ID = item.ASS_ID,
                            LAN_QTY = qty[item.LAN_ID.ToInt32(0)],
                            LAN_CMT = item.LAN_CMT
                        };
                        tab.NewRow(r);
                    }
                    //Enregistre les données en base
                    try
                    {
                        // Saves the new rows, then marks the target job as merged. If the save
                        // throws, the merge status is not set and the error is shown. The merge
                        // list is reloaded in both cases.
                        tab.FactorySave();
                        Job_Factory.SetMergeStatus(_ucJob.ValeurCle.ToInt32(0));
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception);
                    }
                    LoadMerge();
                }
                return;
            }

            // Normal mode. Once both boxes validate, each selected row gets JOB_NAM copied from
            // its Véhicules value, GroupingNumber from the job text, and Grouping from the phase
            // text. These changes stay in the bound rows until a save.
            if (!_ucJob.Validate()) return;
            if (!_ucPhase.Validate()) return;

            for (var i = 0; i < form.dgvPhaseComposer.SelectedRow.Count; i++)
            {
                var r = form.dgvPhaseComposer.SelectedRow[i].DataBoundItem as PhaseView_Row;

                r["JOB_NAM"] = r["Véhicules"];
                r["GroupingNumber"] = _ucJob.Text;
                r["Grouping"] = _ucPhase.Text;
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            form.dgvPhaseComposer.LoadDataAuto();
        }

        /// <summary>
        /// Returns when _tab has no rows. Otherwise, it opens the weight builder on the current
        /// table and project, and reloads the grid only when the dialog ends with OK.
        /// </summary>
        private void btnWeightJobAuto_Click(object sender, EventArgs e)
        {
            if (_tab.Count <= 0) return;
            using (var frm = new FormWeightJobBuilderManager(_tab, System.Convert.ToInt32(form.ecCle0.ValeurCleInt)))
            {
                frm.Load();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    form.dgvPhaseComposer.LoadDataAuto();
                }
            }

        }

        /// <summary>
        /// Refresh and auto-weight are enabled exactly when save is disabled, so neither can start
        /// a reload while save is available.
        /// </summary>
        private void tsBtnSave_EnabledChange(object sender, EventArgs e)
        {
            form.btnRefresh.Enabled = !form.tsBtnSave.Enabled;
            form.btnWeightJobAuto.Enabled = !form.tsBtnSave.Enabled;
        }


        /// <summary>
        /// Creates the job search box and places it in cciDnstbJob. The box searches the Job table
        /// on GroupingNumber, keyed by PRJ_ID, with auto creation off. Its creation form is set
        /// later, in ucJob_Load. This must run before CreateColumns, which copies Table and Champ
        /// from it.
        /// </summary>
        private void CreateUcJob()
        {
            _ucJob = new DBSearchTextBox();

            form.cciDnstbJob.Control = _ucJob;
            _ucJob.UserControlCreationType = null;

            // DbSearchTextBox Settings
            {
                _ucJob.Name = "ucJobManager";
                _ucJob.Size = new System.Drawing.Size(150, 20);
                _ucJob.Champ = "GroupingNumber";
                _ucJob.Table = "Job";
                _ucJob.Command = null;
                _ucJob.ValeurCleInt = null;
                _ucJob.bConfirmeCreation = true;
                _ucJob.ModeRequete = true;
                _ucJob.ReadOnly = false;
                _ucJob.ChampCle = "PRJ_ID";
                _ucJob.AutoCreation = false;
                _ucJob.AffichageIcone = true;
                _ucJob.Titre = "Transport maritime";
            }
            _ucJob.Text = "";
        }

        /// <summary>
        /// Creates the phase search box the same way, on the Phase table and its Label field,
        /// placed in cciDnstbPhase. CreateColumns copies its Table and Champ for the Phases column.
        /// </summary>
        private void CreateUcPhase()
        {
            _ucPhase = new DBSearchTextBox();

            form.cciDnstbPhase.Control = _ucPhase;
            _ucPhase.UserControlCreationType = null;

            // DbSearchTextBox Settings
            {
                _ucPhase.Name = "ucPhaseManager";
                _ucPhase.Size = new System.Drawing.Size(150, 20);
                _ucPhase.Champ = "Label";
                _ucPhase.Table = "Phase";
                _ucPhase.Command = null;
                _ucPhase.ValeurCleInt = null;
                _ucPhase.bConfirmeCreation = true;
                _ucPhase.ModeRequete = true;
                _ucPhase.ReadOnly = false;
                _ucPhase.ChampCle = "PRJ_ID";
                _ucPhase.AutoCreation = false;
                _ucPhase.AffichageIcone = true;
                _ucPhase.Titre = "Phases";
            }
            _ucPhase.Text = "";
        }

        /// <summary>
        /// Builds every grid column and stops users from adding, deleting or resizing rows. The
        /// "Phases" and "JobsInVehicules" columns are found by name and cast in other handlers, so
        /// renaming them breaks those handlers.
        /// </summary>
        private void CreateColumns()
        {
            form.dgvPhaseComposer.AllowUserToAddRows = false;
            form.dgvPhaseComposer.AllowUserToDeleteRows = false;
            form.dgvPhaseComposer.AllowUserToResizeRows = false;

            form.dgvPhaseComposer.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("LabelColumn", "Label", true));

            form.dgvPhaseComposer.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("TechnicalReferenceColumn", "TechnicalReference", true));
            form.dgvPhaseComposer.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("CommentColumn", "Comment", true));
            form.dgvPhaseComposer.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("DesignationColumn", "Designation1", true));

            var qtyByJobDgvIIUCCol = new IntegerInputColumn
            {
                MinValue = 0,
                Name = "QtyByJobLcmSideColumn",
                DataPropertyName = "QtyByJobLcmSideColumn"
            };
            qtyByJobDgvIIUCCol.HeaderText = Traduction.TradWord("Quantité par job");
            form.dgvPhaseComposer.Columns.Add(qtyByJobDgvIIUCCol);

            {
                // The display field is also used as the key field here, so a Phases cell holds the
                // phase label itself. CurrentCellChanged looks the phase up from that label.
                var jobDgvUCCol = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("Phases", "",
                    "", 0);
                jobDgvUCCol.Table = _ucPhase.Table;
                jobDgvUCCol.AutoCreation = true;
                jobDgvUCCol.ChampAffiche = _ucPhase.Champ;
                jobDgvUCCol.ChampCle = _ucPhase.Champ;
                jobDgvUCCol.ModeRequete = true;
                // Choosing a phase in a cell clears CompaniesNameColumn in the current row.
                jobDgvUCCol.ValueChanged += JobDgvUCCol_ValueChanged;
                form.dgvPhaseComposer.Columns.Add(jobDgvUCCol);
            }

            {
                var jobDgvUCCol = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("JobsInVehicules", "Vehicules", "", 0);

                jobDgvUCCol.Table = _ucJob.Table;
                jobDgvUCCol.AutoCreation = true;
                jobDgvUCCol.ChampAffiche = _ucJob.Champ;
                jobDgvUCCol.ChampCle = _ucJob.Champ;
                jobDgvUCCol.ModeRequete = true;
                // When a new job name is typed in a cell, JobDgvUCCol_CreateNewData decides
                // whether it may be created.
                jobDgvUCCol.CreateNewData += JobDgvUCCol_CreateNewData;

                form.dgvPhaseComposer.Columns.Add(jobDgvUCCol);
            }

            var test3DgvIIUCCol = new IntegerInputColumn
            {
                MinValue = 0,
                Name = "LanQtyColumn",
                DataPropertyName = "LanQtyColumn"
            };
            test3DgvIIUCCol.HeaderText = Traduction.TradWord("Quantité");
            form.dgvPhaseComposer.Columns.Add(test3DgvIIUCCol);

            {
                var colChPhaseDGVTBCol = new SPTextBoxMesureColumn
                {
                    Unite = Param.Unite,
                    Type = MeasurementType.Poids,
                    ReadOnly = true,
                    Name = "WeightUnitColumn",
                    DataPropertyName = "WeightUnitColumn"
                };
                colChPhaseDGVTBCol.HeaderText = Traduction.TradWord("Poids unitaire");
                form.dgvPhaseComposer.Columns.Add(colChPhaseDGVTBCol);
            }

            {
                var colRef = SP_DataGridViewColumn.AddTextBoxColumn("DGCRSPCLICompanyReferenceColumn", "", true);
                colRef.Width = 200;
                form.dgvPhaseComposer.Columns.Add(colRef);
            }

            form.dgvPhaseComposer.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("CommentColumn1", "Comment", true));
            form.dgvPhaseComposer.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("CommentColumn2", "Comment", true));
            form.dgvPhaseComposer.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("CommentColumn3", "Comment", true));

            form.dgvPhaseComposer.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PhaseReferenceColumn", "TechnicalReference", true));
            form.dgvPhaseComposer.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("LabelInITechnicalReferenceJobColumn",
                "TechnicalReference", true));
            form.dgvPhaseComposer.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("TechnicalReferenceJobColumn", "TechnicalReference", true));

            form.dgvPhaseComposer.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("LancementEtapeColumn", "LancementEtape",
                true));
            form.dgvPhaseComposer.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("CompaniesNameColumn", "CompaniesName", true));
            form.dgvPhaseComposer.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("CompaniesDesignationColumn",
                "CompaniesDesignation", true));

            {
                var colChPhaseDGVTBCol = new SPTextBoxMesureColumn
                {
                    Unite = Param.Unite,
                    Type = MeasurementType.Distance,
                    ReadOnly = true,
                    Name = "TotalWeightJobColumn",
                    DataPropertyName = "TotalWeightJobColumn"
                };
                colChPhaseDGVTBCol.HeaderText = Traduction.TradWord("Poids total dans le job");
                form.dgvPhaseComposer.Columns.Add(colChPhaseDGVTBCol);
            }

            {
                var colChPhaseDGVTBCol = new SPTextBoxMesureColumn
                {
                    Unite = Param.Unite,
                    Type = MeasurementType.Distance,
                    ReadOnly = true,
                    Name = "TotalPhaseColumn",
                    DataPropertyName = "TotalPhaseColumn"
                };
                colChPhaseDGVTBCol.HeaderText = Traduction.TradWord("Poids total dans la phase");
                form.dgvPhaseComposer.Columns.Add(colChPhaseDGVTBCol);
            }

            {
                var colChPhaseDGVTBCol = new SPTextBoxMesureColumn
                {
                    Unite = Param.Unite,
                    Type = MeasurementType.Distance,
                    ReadOnly = true,
                    Name = "WeightPhaseColumn",
                    DataPropertyName = "WeightPhaseColumn"
                };
                colChPhaseDGVTBCol.HeaderText = Traduction.TradWord("Poids");
                form.dgvPhaseComposer.Columns.Add(colChPhaseDGVTBCol);
            }

            form.dgvPhaseComposer.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PCE_IDTestColumn",
                "PCE_IDTest", true));
        }

        /// <summary>
        /// Runs whenever the current cell moves. It clears both search boxes, then narrows the job
        /// query to the phase named in the current row's Phases cell. The query is reset when that
        /// cell is empty or no phase of that name is found for the project.
        /// </summary>
        private void dgvPhaseComposer_CurrentCellChanged(object sender, EventArgs e)
        {
            if (form.dgvPhaseComposer.CurrentRow == null) return;
            _ucPhase.Text = string.Empty;
            _ucJob.Text = string.Empty;

            var dgv = form.dgvPhaseComposer.CurrentRow.Cells["Phases"] as DbSearchTextBoxCell;
            if (!string.IsNullOrEmpty(dgv.Value.ToString()))
            {
                var r = Phase_Factory.GetByComIdAndName(System.Convert.ToInt32(form.ecCle0.ValeurCleInt), dgv.Value.ToString().Trim());
                if (r != null)
                {
                    ucJobSelectChange(r.FAS_ID.ToString());
                    return;
                }
            }
            ucJobSelectChange(string.Empty);
        }

        private void JobDgvUCCol_ValueChanged(object sender, EventArgs e)
        {
            form.dgvPhaseComposer.CurrentRow.Cells["CompaniesNameColumn"].Value = null;
        }

        /// <summary>
        /// Ignores senders that are not the editing control. Otherwise, the creation is cancelled
        /// when TestJobNameForProject returns true for the trimmed typed name and the project.
        /// </summary>
        private void JobDgvUCCol_CreateNewData(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!(sender is DbSearchTextBoxEditingControl ucEditing)) return;
            e.Cancel = Job_Factory.TestJobNameForProject(ucEditing.Text.Trim(), Convert.ToInt32(form.ecCle0.ValeurCleInt));
        }

        /// <summary>
        /// Ticks the level box that matches launch and clears the other two. _bStop is held
        /// meanwhile, so CheckBoxChangeEvent neither switches panels nor reloads. A value outside
        /// the three cases leaves the boxes as they were, but it is still stored in _launch.
        /// </summary>
        private void OnChangeParameters(ParamLancement launch)
        {
            _bStop = true;

            switch (launch)
            {
                case ParamLancement.Drawing:
                    form.cbDrawing.Checked = true;
                    form.cbAssembly.Checked = false;
                    form.cbPart.Checked = false;
                    break;
                case ParamLancement.Assembly:
                    form.cbDrawing.Checked = false;
                    form.cbAssembly.Checked = true;
                    form.cbPart.Checked = false;
                    break;
                case ParamLancement.Part:
                    form.cbDrawing.Checked = false;
                    form.cbAssembly.Checked = false;
                    form.cbPart.Checked = true;
                    break;
            }

            _launch = launch;
            _bStop = false;
        }

        /// <summary>
        /// Three columns follow bVal and are editable only when it is true. The other columns
        /// listed here are always set read-only.
        /// </summary>
        private void SetReadOnly(bool bVal)
        {
            form.dgvPhaseComposer.Columns["Comment"].ReadOnly = true;
            form.dgvPhaseComposer.Columns["DesignationColumn"].ReadOnly = true;
            form.dgvPhaseComposer.Columns["TechnicalReferenceColumn"].ReadOnly = true;
            form.dgvPhaseComposer.Columns["CompanyColumn"].ReadOnly = true;
            form.dgvPhaseComposer.Columns["RefClientColumn"].ReadOnly = !bVal;
            form.dgvPhaseComposer.Columns["LalBeginDateColumn"].ReadOnly = true;
            form.dgvPhaseComposer.Columns["LalEndDateColumn"].ReadOnly = !bVal;
            form.dgvPhaseComposer.Columns["LancQuantityColumn"].ReadOnly = true;
            form.dgvPhaseComposer.Columns["LANTimeColumn"].ReadOnly = !bVal;
        }
        #endregion
    }
}
