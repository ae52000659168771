/*
 * Shows a dialog that lists feedback rows from a DataView in a grid, and closes it with an OK
 * result when the OK button is clicked or Return or Escape is pressed. The constructor fixes
 * whether the control title and name columns appear. Initialize builds the columns through
 * AddColumns, which reads the icon-size and alternative-header flags, so those flags must be set
 * before Initialize runs. Assigning DataViewSource binds the view to the grid, whose columns pick
 * their fields by DataPropertyName, and CellFormatting turns the numeric level into a translated
 * label.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ElnoRa;

using ElnoRa.Data;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Plm.Nesting;

namespace Jalvavel.Forms.Plm.Feedback
{
    public sealed class FormInfoNextPreviousManager : FormManager<FormInfoNextPrevious>, SimpleManagedForm 
    {

        #region Variables

        /// <summary>
        /// Kept next to the grid binding so the getter returns the view that was last assigned.
        /// </summary>
        private DataView dataViewSource;
        /// <summary>
        /// Set only in the constructor; when true, AddColumns inserts the CtrlTitle and CtrlName
        /// columns.
        /// </summary>
        private bool previous;
        /// <summary>
        /// Picks between two sets of translated header keys in AddColumns; headers are set once, so
        /// a later change does not alter columns already built.
        /// </summary>
        private bool showAlternativeColName;
        private bool useLargeIcon;

        #endregion

        #region "Construction"

		public string Name => Form.Name;
		public string Title { set { Form.Text = value; } }
		public DataView DataViewSource 
        { 
            get => dataViewSource;
            set
            {
                dataViewSource = value;
                Form.dgvInfos.DataSource = dataViewSource;
            }
        }

        public bool UseLargeIcon
        {
            get
            {
                return useLargeIcon;
            }
            set
            {
                useLargeIcon = value;
            }
        }
        public bool ShowAlternativeColName { set => showAlternativeColName = value; }

        #endregion

        public FormInfoNextPreviousManager(bool previous)
        {
            // Large icons are the default, so the ilCheckBox32 images and 36-pixel rows are used
            // unless UseLargeIcon is cleared before Initialize.
            this.UseLargeIcon = true;
            this.previous = previous;
        }

		protected override void Trad()
		{
			Form.btnOk.Text = Traduction.TradWord("Ok");
			base.Trad();
		}

        #region Functional

        protected override void Initialize()
        {
            base.Initialize();

            // Columns are added once here, so the previous, UseLargeIcon and
            // ShowAlternativeColName values must already be in place.
            AddColumns();
        }

        #region Event Management

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.btnOk.Click += BtnOk_Click;
            this.Form.dgvInfos.CellFormatting += DgvInfos_CellFormatting;
            this.Form.KeyDown += KeyDown;
        }

        /// <summary>
        /// Detaches the same three handlers that HandleEvents attached, in reverse order.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.KeyDown -= KeyDown;
            this.Form.dgvInfos.CellFormatting -= DgvInfos_CellFormatting;
            this.Form.btnOk.Click -= BtnOk_Click;
        }

        private void KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                // Suppressing the key press keeps Return or Escape from reaching the focused
                // control. The OK click path then runs, so both keys close the dialog with
                // DialogResult.OK.
                e.SuppressKeyPress = true;
                e.Handled = true;
                this.Form.btnOk.RaiseClick();
            }
        }

		private void BtnOk_Click(object sender, EventArgs e)
		{
            // DialogResult is set before Close so the caller reads OK once the dialog shuts.
            this.Form.DialogResult = DialogResult.OK;
            this.Close();
		}

        private void DgvInfos_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            int ret;
            DataRowView row = null;
            // Only cells in the column named colIdLevel are rewritten; every other cell keeps its
            // bound value.
            if (Form.dgvInfos.Columns[e.ColumnIndex].Name == "colIdLevel")
            {
                row = Form.dgvInfos.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (row != null)
                {
                    // A value of 1, 2 or 3 becomes the translated Info, Attention or Erreur label.
                    // Any other value, including the 0 passed to ToInt32 as its fallback, hits the
                    // default case and leaves the cell's value unchanged.
                    ret = row["IdLevel"].ToInt32(0);
                    switch (ret)
                    {
                        case 1:
                            e.Value = Traduction.TradWord("Info");
                            break;
                        case 2:
                            e.Value = Traduction.TradWord("Attention");
                            break;
                        case 3:
                            e.Value = Traduction.TradWord("Erreur");
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        #endregion

        #endregion
        #region "Private methods"

        private void AddColumns()
        {
            DataGridViewCheckBoxXColumn chk = null;
            DataGridViewColumn col = null;

            chk = new DataGridViewCheckBoxXColumn();
            // The three states map to the bound Selected value: 0 unchecked, 1 indeterminate, 2
            // checked. Each state takes its image from the list that matches the icon size.
            chk.ThreeState = true;
            chk.CheckValueChecked = 2;
            chk.CheckBoxImageChecked = GetCheckBoxImageList().Images["checked"];
            chk.CheckValueIndeterminate = 1;
            chk.CheckBoxImageIndeterminate = GetCheckBoxImageList().Images["indeterminate"];
            chk.CheckValueUnchecked = 0;
            chk.CheckBoxImageUnChecked = GetCheckBoxImageList().Images["unchecked1"];
            chk.Checked = false;
            chk.CheckState = CheckState.Unchecked;
            chk.Name = "colSel";
            chk.HeaderText = "";
            chk.DataPropertyName = "Selected";
            chk.ReadOnly = false;
            Form.dgvInfos.Columns.Add(chk);

            col = new DataGridViewTextBoxColumn();
            // Headers here come from translation keys passed through TradWord.
            col.HeaderText = Traduction.TradWord("493713");
            col.DataPropertyName = "IdTypeEd";
            col.Name = "colIdTypeEd";
            col.Width = 120;
            col.ReadOnly = true;
            Form.dgvInfos.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = Traduction.TradWord("467932");
            col.DataPropertyName = "CompName";
            col.Name = "compName";
            col.Width = 120;
            col.ReadOnly = true;
            Form.dgvInfos.Columns.Add(col);

            // Column order follows the Add order, so in previous mode these two columns sit
            // between CompName and Appreciation.
            if (this.previous)
            {
                col = new DataGridViewTextBoxColumn();
                if (showAlternativeColName)
                    col.HeaderText = Traduction.TradWord("552098");
                else
                    col.HeaderText = Traduction.TradWord("467124");
                col.DataPropertyName = "CtrlTitle";
                col.Name = "ctrlTitle";
                col.ReadOnly = true;
                Form.dgvInfos.Columns.Add(col);

                col = new DataGridViewTextBoxColumn();
                if (showAlternativeColName)
                    col.HeaderText = Traduction.TradWord("521711");
                else
                    col.HeaderText = Traduction.TradWord("390");
                col.DataPropertyName = "CtrlName";
                col.Name = "ctrlName";
                col.ReadOnly = true;
                Form.dgvInfos.Columns.Add(col);
            }

            col = new DataGridViewTextBoxColumn();
            col.HeaderText = Traduction.TradWord("472016");
            col.DataPropertyName = "Appreciation";
            col.Name = "colAppreciation";
            col.Width = 120;
            col.ReadOnly = true;
            Form.dgvInfos.Columns.Add(col);

            // With the flag clear, this header uses the same key as the CtrlTitle header, so in
            // previous mode both columns show that caption.
            col = new DataGridViewTextBoxColumn();
            if (showAlternativeColName)
                col.HeaderText = Traduction.TradWord("Info détaillées");
            else
                col.HeaderText = Traduction.TradWord("467124");
            col.DataPropertyName = "MessageInfo";
            col.Name = "messageInfo";
            col.ReadOnly = true;
            Form.dgvInfos.Columns.Add(col);

            // Row height and checkbox column width follow the icon size: 36 when large and 22 when
            // small, matching the image list chosen by GetCheckBoxImageList.
            if (UseLargeIcon)
            {
                Form.dgvInfos.RowTemplateHeight = 36;
                chk.Width = 36;
            }
            else
            {
                Form.dgvInfos.RowTemplateHeight = 22;
                chk.Width = 22;

            }
        }

        /// <summary>
        /// Returns ilCheckBox32 or ilCheckBox16 according to UseLargeIcon; AddColumns calls it once
        /// per checkbox state.
        /// </summary>
        private ImageList GetCheckBoxImageList()
        {
            if (this.UseLargeIcon)
                return Form.ilCheckBox32;
            else
                return Form.ilCheckBox16;
        }

		/// <summary>
		/// The new modifier hides any inherited GetForm and returns the managed form typed as Form.
		/// </summary>
		public new Form GetForm()
        {
            return this.Form;
        }

        #endregion
    }
}
