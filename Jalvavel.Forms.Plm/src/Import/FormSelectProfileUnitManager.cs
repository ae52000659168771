/*
 * Runs a dialog that lists profile units in a grid, one row per item of the supplied
 * SelectProfileUnitList, and lets the user set each row's State in a combo box or call SetState on
 * the whole list with Original, Metric or Imperial through three buttons. The constructor builds
 * the grid columns and binds the grid to a sortable binding list built from that list.
 * HandleEvents and UnhandleEvents attach and detach the same eight handlers. During formatting,
 * the cell whose column matches the row's selected property name is painted green, and the other
 * cells get back a remembered color.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base;
using ElnoRa;
using ValvoNia.Base.Collections;
using Jalvavel.Processes.Plm.Import;
using System.Drawing;

namespace Jalvavel.Forms.Plm.Import
{
    public sealed class FormSelectProfileUnitManager : FormBaseDialogManager<FormSelectProfileUnit>
    {
        #region Attributes

        /// <summary>
        /// Set in the constructor and used by the three state buttons; Dispose sets it to null.
        /// </summary>
        private Processes.Plm.Import.ImportManager.SelectProfileUnitList selectProfileUnitList;
        /// <summary>
        /// The cell back color seen just before the first green highlight. It stays null until a
        /// cell is highlighted, so until then no cell has its color restored.
        /// </summary>
        private Color? color;

        #endregion Attributes

        public FormSelectProfileUnitManager(Processes.Plm.Import.ImportManager.SelectProfileUnitList selectProfileUnitList)
        {
            // Checked before any column is created, so a null list leaves the grid unchanged.
            if (selectProfileUnitList == null) throw new ArgumentNullException("selectProfileUnitList");

            // Columns appear in the order they are added. Each DataPropertyName must match a
            // property of SelectProfileUnit, both for binding and for the comparison with
            // GetSelectedPropertyName when cells are formatted.
            DataGridViewTextBoxColumn columnSelectProfileUnitListPropertyDescription = new DataGridViewTextBoxColumn();
            columnSelectProfileUnitListPropertyDescription.DataPropertyName = "PropertyDescription";
            columnSelectProfileUnitListPropertyDescription.HeaderText = Traduction.TradWord("Nom de propriété.");
            this.Form.dgvData.Columns.Add(columnSelectProfileUnitListPropertyDescription);

            // Unlike the plain text columns, the source value uses the measurement column type,
            // configured with Param.Unite, a Distance measurement type and AffichageUnite set to
            // false.
            SPTextBoxMesureColumn columnSelectProfileUnitListSource = new SPTextBoxMesureColumn();
            columnSelectProfileUnitListSource.HeaderText = Traduction.TradWord("Valeur source.");
            columnSelectProfileUnitListSource.DataPropertyName = "Source";
            columnSelectProfileUnitListSource.Unite = Param.Unite;
            columnSelectProfileUnitListSource.Type = ValvoNia.Base.Enums.MeasurementType.Distance;
            columnSelectProfileUnitListSource.AffichageUnite = false;
            this.Form.dgvData.Columns.Add(columnSelectProfileUnitListSource);

            DataGridViewTextBoxColumn columnSelectProfileUnitListMetric = new DataGridViewTextBoxColumn();
            columnSelectProfileUnitListMetric.DataPropertyName = "Metric";
            columnSelectProfileUnitListMetric.HeaderText = Traduction.TradWord("Système métrique.");
            this.Form.dgvData.Columns.Add(columnSelectProfileUnitListMetric);

            DataGridViewTextBoxColumn columnSelectProfileUnitListImperial = new DataGridViewTextBoxColumn();
            columnSelectProfileUnitListImperial.DataPropertyName = "Imperial";
            columnSelectProfileUnitListImperial.HeaderText = Traduction.TradWord("Système impérial.");
            this.Form.dgvData.Columns.Add(columnSelectProfileUnitListImperial);

            // The helper returns an enum combo box column bound to "State", and the next statement
            // adds it to the grid.
            DataGridViewComboBoxColumn columnSelectProfileUnitListState = SP_DataGridViewColumn.AddEnumComboBoxColumn<Processes.Plm.Import.ImportManager.SelectProfileUnitState>(Traduction.TradWord("Type"), "State", null);

            this.Form.dgvData.Columns.Add(columnSelectProfileUnitListState);

            // The field is assigned before binding so that the buttons and the binding list work
            // on the same list instance.
            this.selectProfileUnitList = selectProfileUnitList;
            this.Form.bsSelectProfileUnitList.DataSource = new SelectProfileUnitBindingList(this.selectProfileUnitList);
        }

        /// <summary>
        /// The base handlers are attached first, then this dialog's buttons, key and grid handlers.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.btnOk.Click += this.BtnOkClick;
            this.Form.btnCancel.Click += this.BtnCancelClick;
            this.Form.btnOriginalProfileName.Click += this.BtnOriginalProfileNameClick;
            this.Form.btnMetricProfileName.Click += this.BtnMetricProfileNameClick;
            this.Form.btnImperialProfileName.Click += this.BtnImperialProfileNameClick;
            this.Form.KeyDown += this.FormKeyDown;
            this.Form.dgvData.CellFormatting += this.PropertyHmisDataGridViewCellFormatting;
            this.Form.dgvData.CurrentCellDirtyStateChanged += this.DgvPropertyHmisDataGridViewCurrentCellDirtyStateChanged;
        }

        /// <summary>
        /// Must detach exactly the handlers attached in HandleEvents; a handler left attached would
        /// keep running against this manager.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.btnOk.Click -= this.BtnOkClick;
            this.Form.btnCancel.Click -= this.BtnCancelClick;
            this.Form.btnOriginalProfileName.Click -= this.BtnOriginalProfileNameClick;
            this.Form.btnMetricProfileName.Click -= this.BtnMetricProfileNameClick;
            this.Form.btnImperialProfileName.Click -= this.BtnImperialProfileNameClick;
            this.Form.KeyDown -= this.FormKeyDown;
            this.Form.dgvData.CellFormatting -= this.PropertyHmisDataGridViewCellFormatting;
            this.Form.dgvData.CurrentCellDirtyStateChanged -= this.DgvPropertyHmisDataGridViewCurrentCellDirtyStateChanged;

        }

        /// <summary>
        /// The list reference is cleared before the base class disposes.
        /// </summary>
        public override void Dispose()
        {
            this.selectProfileUnitList = null;
            base.Dispose();
        }

        protected override void Trad()
        {
            base.Trad();

            // The form caption is used as the key for its own translation.
            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }

        private void FormKeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the cancel button's click handler, so it is logged and still
            // respects the button's Enabled state.
            if (e.KeyData == Keys.Escape) this.Form.btnCancel.RaiseClick();
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            try
            {
                ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnOk);

                // DialogResult is set only when the button is enabled and the form's validation
                // succeeds; otherwise the dialog stays open.
                if (this.Form.btnOk.Enabled && this.Form.Validate()) this.Form.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user instead of escaping the event handler.
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            try
            {
                ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnCancel);

                if (this.Form.btnCancel.Enabled) this.Form.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void BtnOriginalProfileNameClick(object sender, EventArgs e)
        {
            try
            {
                ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnOriginalProfileName);

                // The Enabled check also covers clicks raised from code.
                if (this.Form.btnOriginalProfileName.Enabled) this.selectProfileUnitList.SetState(Processes.Plm.Import.ImportManager.SelectProfileUnitState.Original);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void BtnMetricProfileNameClick(object sender, EventArgs e)
        {
            try
            {
                ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnMetricProfileName);

                if (this.Form.btnMetricProfileName.Enabled) this.selectProfileUnitList.SetState(Processes.Plm.Import.ImportManager.SelectProfileUnitState.Metric);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void BtnImperialProfileNameClick(object sender, EventArgs e)
        {
            try
            {
                ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnImperialProfileName);

                if (this.Form.btnImperialProfileName.Enabled) this.selectProfileUnitList.SetState(Processes.Plm.Import.ImportManager.SelectProfileUnitState.Imperial);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Example: if a row's GetSelectedPropertyName returns "Metric", the cell in the column
        /// bound to "Metric" turns green. The "Source" and "Imperial" cells get the remembered
        /// color once one exists. Columns for which IsSelectionColumn returns true are never
        /// recolored.
        /// </summary>
        private void PropertyHmisDataGridViewCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells raise CellFormatting with a row or column index of -1, so only data
            // cells read their column's data property name.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                string propertyName = this.Form.dgvData.Columns[e.ColumnIndex].DataPropertyName;

                if (this.Form.dgvData.Rows[e.RowIndex].DataBoundItem is Jalvavel.Processes.Plm.Import.ImportManager.SelectProfileUnit
                    && !Processes.Plm.Import.ImportManager.SelectProfileUnit.IsSelectionColumn(propertyName))
                {
                    if (((Processes.Plm.Import.ImportManager.SelectProfileUnit)this.Form.dgvData.Rows[e.RowIndex].DataBoundItem).GetSelectedPropertyName() == propertyName)
                    {
                        // The color is captured only once, before the first overwrite, so a cell
                        // that was green earlier can later be returned to the grid's normal color.
                        if (!color.HasValue) color = e.CellStyle.BackColor;
                        e.CellStyle.BackColor = Color.Green;
                    }
                    else if (color.HasValue)
                    {
                        e.CellStyle.BackColor = color.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Committing on every dirty-state change pushes a combo box choice to the bound item at
        /// once, not when the cell loses focus. The State value and the highlight then update right
        /// away.
        /// </summary>
        private void DgvPropertyHmisDataGridViewCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            this.Form.dgvData.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Narrows the base generic list to SelectProfileUnit. The cast hands the base constructor
        /// the list as a sequence of units.
        /// </summary>
        private class SelectProfileUnitBindingList : SortableBindingList<Processes.Plm.Import.ImportManager.SelectProfileUnit>
        {
            public SelectProfileUnitBindingList(Processes.Plm.Import.ImportManager.SelectProfileUnitList list)
                : base((IEnumerable<Processes.Plm.Import.ImportManager.SelectProfileUnit>)list)
            {
            }
        }
    }
}
