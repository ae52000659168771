using ElnoRa;
using ElnoRa.Data;
using ValvoNia;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Feedback.Feedback_Type;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Hmi;
using Jalvavel.Processes.Plm;
using System;
using System.Windows.Forms;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;


namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    /// <summary>
    /// Classe permettant de gerer les objets de la classe FormWorkloadScheduling
    /// </summary>
    public sealed partial class FormWorkloadSchedulingManager: FormStandardManager<FormWorkloadScheduling>
    {
        /// <summary>
        /// Flips the Scheduling button's Checked state only when no scheduling options are present
        /// and _isOff is down; unlike the two handlers below, it never calls UpdateBtnChecked.
        /// </summary>
        void SchedulingStripItem_Click(object sender, EventArgs e)
        {
            if (!_isOff)
            {
                if (!HasFormulaireSchedulingOptions())
                {
                    // _isOff is raised around the toggle so any handler here that tests it during
                    // the change skips its own check. It is lowered right after, so later clicks
                    // behave normally.
                    _isOff = true;

                    Form.btnScheduling.Checked = !Form.btnScheduling.Checked;

                    _isOff = false;
                }
            }
        }

        /// <summary>
        /// There are two paths. With _isOff down and no scheduling options, the button's Checked
        /// state is inverted and the method returns before UpdateBtnChecked. In every other case,
        /// including when _isOff is up, UpdateBtnChecked runs.
        /// </summary>
        void UnsentProcessingStripItem_Click(object sender, EventArgs e)
        {
            if (!_isOff)
            {
                if (!HasFormulaireSchedulingOptions())
                {
                    Form.btnUnsentProcessing.Checked = !Form.btnUnsentProcessing.Checked;
                    return;
                }
            }

            UpdateBtnChecked();
        }

        /// <summary>
        /// Follows the same pattern as UnsentProcessingStripItem_Click, applied to the planned
        /// fabjob button.
        /// </summary>
        void FabjobPlannedStripItem_Click(object sender, EventArgs e)
        {

            if (!_isOff)
            {
                if (!HasFormulaireSchedulingOptions())
                {
                    Form.btnFabjobPlanned.Checked = !Form.btnFabjobPlanned.Checked;
                    return;
                }
            }

            UpdateBtnChecked();
        }

        void FeedbackTypeChooserItem_Click(object sender, EventArgs e)
        {
            // An enabled Cancel button is the signal for pending edits, and ForceUserToSave is
            // called to resolve them first.
            if (Form.tsBtnCancel.Enabled)
                ForceUserToSave();

            // Cancel is tested again because the filter dialog opens only if ForceUserToSave has
            // left Cancel disabled; otherwise nothing else happens.
            if (!Form.tsBtnCancel.Enabled)
            {
                // The dialog gets the full feedback type table and is preloaded with the current
                // selection. The using block disposes it whether or not the user confirms.
                using (FormConfigureFeedbackTypeFilterManager manager = new FormConfigureFeedbackTypeFilterManager(_feedbackTypeTbl))
                {
                    manager.SelectedFeedbackType = _feedbackTypeIdList;
                    manager.Load();

                    if (manager.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Only an OK result replaces the selection and refreshes the checked
                        // buttons; any other result keeps the previous list.
                        _feedbackTypeIdList = manager.SelectedFeedbackType;
                        UpdateBtnChecked();
                    }
                }


                // Runs whatever the dialog result was, so the label always reflects the list
                // currently held.
                FeedbackTypeChooserItem_Update();
            }
        }

        void FeedbackTypeChooserItem_Update()
        {
            // Shows the selected count over the total. For example, 3 of 10 types selected gives
            // "Feedback type (3 / 10)". The pattern text is not passed through Traduction.
            Form.btnFeedbackType.Text = string.Format("Feedback type ({0} / {1})", _feedbackTypeIdList.Count, _feedbackTypeTbl.Count);
            // Forces an immediate repaint so the new count shows at once.
            Form.btnFeedbackType.Refresh();
        }

        /// <summary>
        /// Methode permettant de mettre "Columns" à jour pour le grid des "Parts"
        /// </summary>
        private void UpdateColumnsForParts()
        {
            int intPosition = 0;
            DataGridViewColumn objColumn = null;


            // The grid is locked and its columns cleared first, so columns from a previous build
            // are not duplicated.
            InitializeGrid(Form.spdgvParts);
            // With Param.bPhase false, the common block fills display indexes 0 to 5 and returns
            // 6, so Part goes at 6 and planning columns start at 7. With bPhase true, both shift
            // by two.
            intPosition = AddCommonColumns(Form.spdgvParts);

            //Part
            objColumn = SP_DataGridViewColumn.AddSPTextBoxColumn(input_parent_PRT, sql_PRT_ID, true);
            objColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            objColumn.DisplayIndex = intPosition++;
            Form.spdgvParts.Columns.Add(objColumn);

            // intPosition has already been incremented past Part, so the planning columns follow
            // directly after it.
            AddPlanningColumns(Form.spdgvParts, intPosition);
        }

        /// <summary>
        /// Methode permettant de mettre "Columns" à jour pour le grid des Barres
        /// </summary>
        private void UpdateColumnsForBars()
        {
            int intPosition = 0;
            DataGridViewColumn objColumn = null;
            DataGridViewColumn objSubColumn = null;

            InitializeGrid(Form.spdgvBars);
            // Bars add two columns after the common block. With bPhase false, the bar id is at 6,
            // the length at 7, and planning starts at 8.
            intPosition = AddCommonColumns(Form.spdgvBars);

            //Barre
            objColumn = SP_DataGridViewColumn.AddIntegerInputColumn(input_BAR_ID, sql_BAR_ID, false);
            objColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            objColumn.DisplayIndex = intPosition++;
            Form.spdgvBars.Columns.Add(objColumn);

            // Longueur
            objSubColumn = SP_DataGridViewColumn.AddIntegerInputColumn(input_LGT, sql_LGT, false);
            objSubColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            objSubColumn.DisplayIndex = intPosition++;
            Form.spdgvBars.Columns.Add(objSubColumn);

            AddPlanningColumns(Form.spdgvBars, intPosition);
        }

        /// <summary>
        /// Methode permettant de preparer un grid en lecture seule et de vider ses colonnes
        /// </summary>
        private void InitializeGrid(ElnoRa.SP_DataGridView gridControl)
        {
            // Automatic generation is off, so only the columns added explicitly by the
            // UpdateColumnsFor methods appear.
            gridControl.AutoGenerateColumns = false;
            gridControl.AllowUserToAddRows = false;
            gridControl.AllowUserToDeleteRows = false;
            // Editing and the new and delete bar buttons are turned off, making the grid display
            // only. MultiSelect still allows several rows to be selected at once.
            gridControl.AllowUserToChangeEditGrid = false;
            gridControl.CanEditGrid = false;
            gridControl.EnableButtonNewInBar = false;
            gridControl.EnableButtonSupprInBar = false;
            gridControl.MultiSelect = true;

            gridControl.ClearColumns();

            // Users may drag columns into another order after the build; this changes only how
            // they are shown, not the indexes the builders assigned.
            gridControl.AllowUserToOrderColumns = true;
        }

        /// <summary>
        /// Methode permettant de mettre "Columns" à jour pour le grid des Bundles
        /// </summary>
        private void UpdateColumnsForBundles()
        {
            int intPosition = 0;
            DataGridViewColumn objColumn = null;


            InitializeGrid(Form.spdgvBundles);
            intPosition = AddCommonColumns(Form.spdgvBundles);

            //Tranche
            objColumn = SP_DataGridViewColumn.AddIntegerInputColumn(input_BDL_ID, sql_BDL_ID, false);
            objColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            objColumn.DisplayIndex = intPosition++;
            Form.spdgvBundles.Columns.Add(objColumn);
            //MO Receptionné
            objColumn = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn(input_MO_OUT, sql_MO_OUT, false);
            objColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            objColumn.DisplayIndex = intPosition++;
            // The header is replaced with the translated label rather than left as the column was
            // created.
            objColumn.HeaderText = Traduction.TradWord("MO Received");
            Form.spdgvBundles.Columns.Add(objColumn);

            AddPlanningColumns(Form.spdgvBundles, intPosition);
        }

        /// <summary>
        /// Methode permettant d'ajouter les colonnes communes aux grids et de retourner la position suivante
        /// </summary>
        private int AddCommonColumns(ElnoRa.SP_DataGridView gridControl)
        {
            // Each added column takes the next display index, and the returned value is the first
            // free index for the caller to continue from.
            int intPosition = 0;
            DataGridViewColumn objColumn = null;

            //Etat Barre
            objColumn = SP_DataGridViewColumn.AddImageColumn(input_BTR, SP_ImageColumnType.TranchingRowsStatus, true);
            objColumn.DisplayIndex = intPosition++;
            gridControl.Columns.Add(objColumn);

            //Choix Barre Theorique
            objColumn = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn(input_TC, sql_TC, true);
            objColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            objColumn.DisplayIndex = intPosition++;
            gridControl.Columns.Add(objColumn);

            //affaire
            objColumn = SP_DataGridViewColumn.AddSPTextBoxColumn(input_MO, sql_MO_FULL, true);
            objColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            objColumn.DisplayIndex = intPosition++;
            gridControl.Columns.Add(objColumn);

            // Zone and Plan are added only when Param.bPhase is set. That moves every later column
            // two indexes to the right, including all the columns the callers add.
            if (Param.bPhase)
            {
                //Zone
                objColumn = SP_DataGridViewColumn.AddSPTextBoxColumn(input_ZON, sql_ZON_ID, true);
                objColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                objColumn.DisplayIndex = intPosition++;
                gridControl.Columns.Add(objColumn);

                //Plan
                objColumn = SP_DataGridViewColumn.AddSPTextBoxColumn(input_PLN, sql_PLN_ID, true);
                objColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                objColumn.DisplayIndex = intPosition++;
                gridControl.Columns.Add(objColumn);
            }
            //Position Plan
            objColumn = SP_DataGridViewColumn.AddSPTextBoxColumn(input_POS, sql_PLN_POSITION, true);
            objColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            objColumn.DisplayIndex = intPosition++;
            gridControl.Columns.Add(objColumn);

            //Grade
            objColumn = SP_DataGridViewColumn.AddSPTextBoxColumn(input_GRD, sql_GRD_ID, true);
            objColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            objColumn.DisplayIndex = intPosition++;
            gridControl.Columns.Add(objColumn);

            //Profil
            objColumn = SP_DataGridViewColumn.AddSPTextBoxColumn(input_PRC, sql_PRC_ID, true);
            objColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            objColumn.DisplayIndex = intPosition++;
            gridControl.Columns.Add(objColumn);

            // The result is 6 when the phase columns are omitted and 8 when they are included.
            return intPosition;
        }
    }
}
