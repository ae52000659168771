/*
 * Part of the manager for the manual feedback form: it sets up the columns of the bundle grid,
 * shows or hides the part fields by tab and PLM stock, and reacts to changes in grid selection. A
 * single unlocked bundle row is bound to the detail controls, no selection or a locked row resets
 * them, and several rows take a separate path. Locked rows, detected through MEF_LCK, are excluded
 * both from editing and from time dispatch. The list filter always combines a fixed PCS_ID
 * condition with the grid's own filter text, then refreshes the status text.
 */
namespace Jalvavel.Forms.Plm.Feedback
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using global::ElnoRa;
    using global::ElnoRa.Data;
    using global::ValvoNia.Base;
    using global::ValvoNia.Base.Extensions;
    using global::NormeLin.Plm.Feedback.View_Feedback_Man;
    using global::Jalvavel.Forms.Data;
    using global::Jalvavel.Forms.Plm.Stock;

    /// <summary>
    /// Gestionnaire du formulaire FormFeedbackManual.
    /// </summary>
    public partial class FormFeedbackManualManager : FormStandardManager<FormFeedbackManual>
    {
        #region Méthodes

        /// <summary>
        /// Affiche ou masque les champs fournisseur, coulée et suivi selon l'onglet sélectionné et le stock PLM.
        /// </summary>
        private void ChangePartMode()
        {
            bool isPartTab = this.IsPartTabSelected();
            bool hasPlmStock = StockInterfaceHelper.HasPlmStock();
            // With PLM stock, the tracking search box takes the place of the supplier and casting
            // text boxes, so each flag pair is the exact inverse of the other on the part tab;
            // outside that tab all are hidden.
            this.Form.lblFournisseur.Visible = !hasPlmStock && isPartTab;
            this.Form.txtFournisseur.Visible = !hasPlmStock && isPartTab;
            // The casting label stays visible on the part tab whatever the stock mode, because it
            // labels either txtCoulee or dbstbTracking.
            this.Form.lblCoulee.Visible = isPartTab;
            this.Form.dbstbTracking.Visible = hasPlmStock && isPartTab;
            this.Form.txtCoulee.Visible = !hasPlmStock && isPartTab;
        }

        /// <summary>
        /// Adds the necessary elements to the dgvFbkManBundle grid by configuring the columns to be displayed.
        /// </summary>
        private void ConfigureBundleGrid()
        {
            // Adding the "Img" column in first position
            DataGridViewColumn dataGridViewColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn("Bundle.ImgBundleStatus", SP_ImageColumnType.Default, true, true, false);
            // Frozen keeps this status image column fixed at the left while the grid scrolls
            // horizontally; it works only because the column is added first.
            dataGridViewColumn.Frozen = true;
            this.Form.dgvFbkManBundle.Columns.Add(dataGridViewColumn);

            // Adding the "id of Noccurrences" columns
            dataGridViewColumn = new DataGridViewTextBoxColumn();
            dataGridViewColumn.HeaderText = Traduction.TradWord("Noccurrences");
            dataGridViewColumn.DataPropertyName = "Feedback_Bundle.FBB_Noccurrences";
            dataGridViewColumn.Name = "colNoccurrences";
            dataGridViewColumn.ReadOnly = true;
            this.Form.dgvFbkManBundle.Columns.Add(dataGridViewColumn);

            // Adding the "machine code" column
            dataGridViewColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("Feedback_Bundle.FBB_MacCode", "Feedback_Bundle.FBB_Noccurrences", "colMacCode_TT", false, 60);
            dataGridViewColumn.HeaderText = Traduction.TradWord("MacCode");
            dataGridViewColumn.DataPropertyName = "Feedback_Bundle.FBB_MacCode";
            dataGridViewColumn.Name = "colMacCode";
            dataGridViewColumn.ReadOnly = false;
            // The cast through object exposes the machine-code search column as a
            // DbSearchTextBoxColumn; a column of another type would throw here.
            this._colWsBundle = (DbSearchTextBoxColumn)(object)dataGridViewColumn;
            this.Form.dgvFbkManBundle.Columns.Add(dataGridViewColumn);

            // Workschedule, workschedule line, comment and national id are display-only columns,
            // so the user edits only machine code, piece count, output time and fabricator.
            dataGridViewColumn = new DataGridViewTextBoxColumn();
            dataGridViewColumn.HeaderText = Traduction.TradWord("WORKSCHEDULE");
            dataGridViewColumn.DataPropertyName = "Feedback_Bundle.FBB_WORKSCHEDULE";
            dataGridViewColumn.Name = "colBundleWorkschedule";
            dataGridViewColumn.ReadOnly = true;
            this.Form.dgvFbkManBundle.Columns.Add(dataGridViewColumn);

            dataGridViewColumn = new DataGridViewTextBoxColumn();
            dataGridViewColumn.HeaderText = Traduction.TradWord("WORKSCHEDULELINE");
            dataGridViewColumn.DataPropertyName = "Feedback_Bundle.FBB_WORKSCHEDULELINE";
            dataGridViewColumn.Name = "colBundleWorkschedulLine";
            dataGridViewColumn.ReadOnly = true;
            this.Form.dgvFbkManBundle.Columns.Add(dataGridViewColumn);

            dataGridViewColumn = new DataGridViewTextBoxColumn();
            dataGridViewColumn.HeaderText = Traduction.TradWord("Comment");
            dataGridViewColumn.DataPropertyName = "Feedback_Bundle.FBB_Comment";
            dataGridViewColumn.Name = "colComment";
            dataGridViewColumn.ReadOnly = true;
            this.Form.dgvFbkManBundle.Columns.Add(dataGridViewColumn);

            dataGridViewColumn = new DataGridViewTextBoxColumn();
            dataGridViewColumn.HeaderText = Traduction.TradWord("NATIONALIDREG");
            dataGridViewColumn.DataPropertyName = "Feedback_Bundle.NationalId";
            dataGridViewColumn.Name = "colNationalId";
            dataGridViewColumn.ReadOnly = true;
            this.Form.dgvFbkManBundle.Columns.Add(dataGridViewColumn);

            //column for PCS quantity
            IntegerInputColumn nbPcsColumn = new IntegerInputColumn();
            nbPcsColumn.HeaderText = Traduction.TradWord("NbPcs");
            nbPcsColumn.DataPropertyName = "Feedback_Bundle.FBB_NB_Pcs";
            nbPcsColumn.ShowUpDown = false;
            nbPcsColumn.UpDownKeyIncrement = false;
            // The lower bound of 0 keeps piece counts from going negative; spinner buttons and
            // arrow-key stepping are turned off, so values are typed.
            nbPcsColumn.MinValue = 0;
            nbPcsColumn.Name = "colNbPcs";
            nbPcsColumn.ReadOnly = false;
            this.Form.dgvFbkManBundle.Columns.Add(nbPcsColumn);

            LongTimeSpanEditColumn longitimeEditColumn = new LongTimeSpanEditColumn();
            // Both time columns use TotalHours as their cell value type, so the input and output
            // times share one unit.
            longitimeEditColumn.CellValueType = ElnoRa.ValueType.TotalHours;
            longitimeEditColumn.HeaderText = Traduction.TradWord("InputTime");
            longitimeEditColumn.DataPropertyName = "Feedback_Bundle.FBB_INPUT_TIME";
            longitimeEditColumn.Name = "colInputTime";
            // Input time is read-only, while output time below is editable.
            longitimeEditColumn.ReadOnly = true;
            this.Form.dgvFbkManBundle.Columns.Add(longitimeEditColumn);

            LongTimeSpanEditColumn longTimeSpanEditColumn = new LongTimeSpanEditColumn();
            longTimeSpanEditColumn.CellValueType = ElnoRa.ValueType.TotalHours;
            longTimeSpanEditColumn.HeaderText = Traduction.TradWord("OutputTime");
            longTimeSpanEditColumn.DataPropertyName = "Feedback_Bundle.FBB_OUTPUT_TIME";
            longTimeSpanEditColumn.Name = "colOutputTim";
            longTimeSpanEditColumn.ReadOnly = false;
            this.Form.dgvFbkManBundle.Columns.Add(longTimeSpanEditColumn);

            // Adding the "fabricator" column
            dataGridViewColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("Feedback_Bundle.FBB_Fabricator", "colFabricator", "colFabricator_TT", false, 64);
            dataGridViewColumn.HeaderText = Traduction.TradWord("Fabricator");
            dataGridViewColumn.DataPropertyName = "Feedback_Bundle.FBB_Fabricator";
            dataGridViewColumn.Name = "colBundleFabricator";
            dataGridViewColumn.ReadOnly = false;
            // The fabricator search column is kept in _colEmployeeBundle, much as the machine-code
            // column was kept in _colWsBundle.
            this._colEmployeeBundle = (DbSearchTextBoxColumn)(object)dataGridViewColumn;
            this.Form.dgvFbkManBundle.Columns.Add(dataGridViewColumn);
        }

        /// <summary>
        /// Enable, EnableBundle and EnableNesting all do the same thing: each reloads whichever tab
        /// is currently selected.
        /// </summary>
        private void Enable()
        {
            this.LoadSelectedTab();
        }

        private void EnableBundle()
        {
            this.LoadSelectedTab();
        }

        private void EnableNesting()
        {
            this.LoadSelectedTab();
        }

        /// <summary>
        /// Met à jour l'édition selon la sélection de la grille des paquets.
        /// </summary>
        private void UpdateBundleSelection()
        {
            // Three cases by selection count: none resets the details, exactly one may bind the
            // details, and more than one clears the per-row bindings.
            if (this.Form.dgvFbkManBundle.SelectedRow.Count == 0)
            {
                this.ResetDetailControls();
                return;
            }

            if (this.Form.dgvFbkManBundle.SelectedRow.Count == 1)
            {
                View_Feedback_Man_Row feedbackRow = this.Form.dgvFbkManBundle.SelectedRow[0].DataBoundItem as View_Feedback_Man_Row;
                // The row must be a View_Feedback_Man_Row with MEF_LCK not true (false is the
                // fallback); a locked row or an item of another type falls through to the reset.
                if (feedbackRow != null && !feedbackRow.MEF_LCK.ToBoolean(false))
                {
                    // Binding goes through the bundle binding source, so the details follow that
                    // source's current row rather than feedbackRow itself.
                    this.UpdateDataBinding(this.Form.bsViewFeedbackManBundleTable);
                    return;
                }

                this.ResetDetailControls();
                return;
            }

            this.ClearRowSelectedDatabinding(this.Form.dgvFbkManBundle.SelectedRow);
        }

        /// <summary>
        /// Applies a new time value and date to every selected unlocked feedback row in the grid at
        /// once; helper and search are passed on unchanged.
        /// </summary>
        private static void DispatchTime(SP_DataGridView ganttChartControl, double newValue, System.DateTime newDate, int type, int specialCaseElem, string helper = null, string search = null)
        {
            if (ganttChartControl == null)
            {
                throw new ArgumentNullException("ganttChartControl");
            }

            global::System.Collections.Generic.List<NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row> list = new global::System.Collections.Generic.List<NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row>();
            foreach (DataGridViewRow item in ganttChartControl.SelectedRow)
            {
                // Items bound to other types and locked rows are skipped silently, so the list may
                // end up empty; it is still passed on.
                if (item.DataBoundItem is NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row && !((NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row)item.DataBoundItem).MEF_LCK.ToBoolean(false))
                {
                    list.Add((NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row)item.DataBoundItem);
                }
            }

            // All of the real work happens in the row type's static DispatchTime; this method only
            // picks the rows.
            NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row.DispatchTime(list, newValue, newDate, type, specialCaseElem, helper, search);
            // Clearing the selection afterwards means a second call without reselecting finds no
            // rows.
            ganttChartControl.ClearSelection();
        }

        /// <summary>
        /// Reconstruit le filtre de la liste des retours.
        /// </summary>
        private void RefreshFilter()
        {
            // Nothing is rebuilt while _dbsFeedbackBundle is null, so calls made before it is assigned leave the
            // list unfiltered.
            if (this._dbsFeedbackBundle != null)
            {
                // The filter always starts with the PCS_ID condition, which keeps only rows whose
                // PCS_ID modulo 10 is 0, 1 or 2 (for example 41 passes, 47 does not); GetBundleGridFilter's
                // text is appended directly, so it must begin with its own connector or be empty.
                string filter = string.Format("mod(PCS_ID, 10) < {0}", 3);

                filter += this.GetBundleGridFilter();

                // The assignment replaces any earlier filter entirely, so no condition carries
                // over from a previous refresh.
                this._dbsFeedbackBundle.Filter = filter;

                // The status text is refreshed only after the new filter is in place, and is never
                // refreshed while _dbsFeedbackBundle is null.
                this.UpdateStatusText();
            }
        }

        private void dbstbTracking_KeySelected(object sender, KeySelectedEventArgs e)
        {
            // When a key is chosen in the tracking search box, the first data binding is pushed to
            // its source at once instead of waiting for the control to lose focus; without any
            // binding, nothing happens.
            if (this.Form.dbstbTracking.DataBindings.Count > 0)
            {
                this.Form.dbstbTracking.DataBindings[0].WriteValue();
            }
        }

        #endregion

        /// <summary>
        /// The tab kinds get explicit numeric values: parts 0, nesting 1, bundles 2.
        /// </summary>
        private enum FeedbackTab
        {
            Parts = 0,
            Nesting = 1,
            Bundles = 2,
        }
    }
}
