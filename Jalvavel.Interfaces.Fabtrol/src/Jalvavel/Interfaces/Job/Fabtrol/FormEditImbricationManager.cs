/*
 * Runs a dialog that lists nesting rows in a read-only grid and lets the user reassign a
 * workstation to the selected rows. Picking a key in the workstation search box writes its ID into
 * each selected row's WS_ID and flags, in the row's Tag, whether that ID now differs from the one
 * stored for the row in the dictionary. The CellFormatting handler reads that flag to tint changed
 * rows. The OK, Ignore and Cancel buttons only set the dialog result, and Escape acts as Cancel.
 * HandleEvents attaches every handler and UnhandleEvents detaches the same set.
 */
using ElnoRa;
using ElnoRa.Data;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar.Rendering;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Ws;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Job.Fabtrol
{
    #region FormEditImbricationManager

    public class FormEditImbricationManager : FormManager<FormEditImbrication>, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
    {
        #region Constructor

        /// <summary>
        /// The dictionary holds, per row, the workstation ID that later assignments are compared
        /// against to decide whether the row is marked as changed.
        /// </summary>
        public FormEditImbricationManager(NestBar_Table nestbarTable, Dictionary<NestBar_Row, int> dicNestBarRow )
            : base()
        {
            this.nestbarTable = nestbarTable;
            dicNestBarRowWorkstation = dicNestBarRow;
            InitDataGridView(this.form.dgvImbrication);
            this.form.bsNestBarTable.DataSource = nestbarTable;

        }
        #endregion

        #region Private Members
        private NestBar_Table nestbarTable;
        private Dictionary<NestBar_Row, int> dicNestBarRowWorkstation;
        /// <summary>
        /// Field initializers run before the constructor body, so the company ID is read once here
        /// and is already set when InitDataGridView builds its workstation query.
        /// </summary>
        int myCpyID = CurrentCompany.ID;
        ValvoNia.Base.Enums.NestingType myNesting = ValvoNia.Base.Enums.NestingType.Plasma;
        #endregion

        #region Private Methods
        /// <summary>
        /// Initialize the DataGridView
        /// </summary>
        private new void InitDataGridView(SP_DataGridView dgv)
        {

            DbSearchTextBoxColumn colWorkstation = null;
            IntegerInputColumn colMultiple = null;
            System.Windows.Forms.DataGridViewColumn colOrigin = null;

            DataGridViewColumn colReference = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("NB_REFERENCE", "Référence", true);
            dgv.Columns.Add(colReference);

            // The column binds WS_ID and shows WS_CODE, using workstations of the current company
            // for the plasma nesting type; it is read-only, so changes go only through the search
            // box.
            colWorkstation = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("WS_ID", "Machine", "WS_CODE", Ws_Factory.RequeteWorkstationForType(myCpyID, myNesting), Ws_Factory.GetWsByCpyIDForType(myCpyID, myNesting), 0);
            ((DataGridViewColumn)colWorkstation).ReadOnly = true;
            dgv.Columns.Add(colWorkstation);

            colMultiple = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("NB_MULTIPLE", "Multiple", false);
            colMultiple.HeaderText = Traduction.TradWord("Multiple");
            colMultiple.ReadOnly = true;
            dgv.Columns.Add(colMultiple);

            colOrigin = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("MCH_CODE", "MCH_ORIGINE", true);
            dgv.Columns.Add(colOrigin);

            dgv.ShowColumnContextMenu = true;
            // With grid editing disabled, the columns can change only through UpdateImbrication.
            dgv.CanEditGrid = false;
            dgv.SupportFiltering = true;
            dgv.SaveConfig = true;
            dgv.AllowUserToAddRows = false;
            dgv.SetColumnRecherche(colReference);
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            base.Form.DialogResult = DialogResult.Cancel;
        }

        void btnIgnore_Click(object sender, EventArgs e)
        {
            form.DialogResult = DialogResult.Ignore;
        }
        void btnOk_Click(object sender, EventArgs e)
        {
            base.Form.DialogResult = DialogResult.OK;
        }

        void FormEditImbrication_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
                btnCancel_Click(base.Form.btnCancel, new EventArgs());
        }

        void FormEditImbrication_Shown(object sender, EventArgs e)
        {
            int rowsCount = form.dgvImbrication.Rows.Count;
            // Focus returns false when the grid cannot take focus yet, so the grid is then made
            // the active control instead.
            if (!form.dgvImbrication.Focus())
            {
                form.ActiveControl = form.dgvImbrication;
            }

            form.dgvImbrication.Refresh();
        }

        /// <summary>
        /// Only the rows selected at the moment a key is picked are updated.
        /// </summary>
        private void UpdateImbrication()
        {
            foreach (DataGridViewRow item in form.dgvImbrication.SelectedRow)
            {
                if(item.DataBoundItem is NestBar_Row)
                {
                    NestBar_Row rowNestbar = item.DataBoundItem as NestBar_Row;
                    if(rowNestbar != null)
                    {
                        // The chosen key is converted with ToInt32, given 0 as its fallback.
                        rowNestbar.WS_ID = form.dbstbActWs.ValeurCleInt.ToInt32(0);
                    }

                    // Example: if the dictionary holds 5 for a row and 7 is picked, Tag becomes
                    // true and the row is tinted; picking 5 again sets it back to false. Rows
                    // missing from the dictionary are never flagged.
                    item.Tag = dicNestBarRowWorkstation.ContainsKey(rowNestbar) && dicNestBarRowWorkstation[rowNestbar] != rowNestbar.WS_ID.ToInt32(0);
                }
            }

            // Clearing the text and the selection means the next pick must start from a new
            // selection.
            form.dbstbActWs.Text = string.Empty;
            form.dgvImbrication.ClearSelection();
        }

        private HSLColor GetRowColor()
        {
            // The cast requires the global renderer to be an Office2007Renderer, or it throws
            // InvalidCastException.
            var rowColor = new HSLColor(((Office2007Renderer)DevComponents.DotNetBar.Rendering.GlobalManager.Renderer).ColorTable.DataGridView.RowNormalBackground.Start);
            // The colour starts from the normal row background and is set to hue 100, with
            // saturation raised by 20 and luminosity lowered by 10.
            rowColor.Hue = 100;
            rowColor.Saturation = rowColor.Saturation + 20;
            rowColor.Luminosity = rowColor.Luminosity - 10;

            return rowColor;
        }

        private void form_dgvImbrication_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            // Rows that have never been updated have no Tag and are read as false, so they keep
            // the default colour.
            if (form.dgvImbrication.Rows[e.RowIndex].Tag.ToBoolean(false))
                e.CellStyle.BackColor = GetRowColor();
        }

        void form_dbstbActWs_Enter(object sender, EventArgs e)
        {
            // The query is set again each time the box gets focus, using the same company and
            // nesting type as the grid column.
            form.dbstbActWs.Requete = Ws_Factory.RequeteWorkstationForType(myCpyID, myNesting);
        }

        void dbstbActWs_KeySelected(object sender, KeySelectedEventArgs e)
        {
            // A blank key does nothing, so clearing the box leaves the rows unchanged.
            if(!string.IsNullOrWhiteSpace(e.ValeurRetourCle))
                UpdateImbrication();
        }
        #endregion

        #region Method protected
        protected override void HandleEvents()
        {
            base.HandleEvents();

            form.dbstbActWs.Enter += form_dbstbActWs_Enter;
            form.btnOk.Click += btnOk_Click;
            form.btnIgnore.Click += btnIgnore_Click;
            form.Shown += FormEditImbrication_Shown;
            form.KeyDown += FormEditImbrication_KeyDown;
            form.btnCancel.Click += btnCancel_Click;
            form.dgvImbrication.CellFormatting += form_dgvImbrication_CellFormatting;

            form.dbstbActWs.KeySelected += dbstbActWs_KeySelected;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            form.btnIgnore.Click -= btnIgnore_Click;
            form.KeyDown -= FormEditImbrication_KeyDown;
            form.dgvImbrication.CellFormatting -= form_dgvImbrication_CellFormatting;
            form.dbstbActWs.KeySelected -= dbstbActWs_KeySelected;

            form.btnOk.Click -= btnOk_Click;
            form.dbstbActWs.Enter -= form_dbstbActWs_Enter;
            form.Shown -= FormEditImbrication_Shown;
            form.btnCancel.Click -= btnCancel_Click;
        }

        protected override void Trad()
        {
            // The title is translated here before the base translation runs.
            Form.Text = Traduction.TradWord(Form.Text);
            base.Trad();
        }

        public void SetReadOnly(bool value)
        {
            // Only controls directly on the form are scanned; integer inputs inside containers are
            // not affected.
            foreach (Control item in form.Controls)
            {
                // When read-only, the up/down arrows are hidden as well as input being blocked.
                if (item is DevComponents.Editors.IntegerInput)
                {
                    (item as DevComponents.Editors.IntegerInput).IsInputReadOnly = value;
                    (item as DevComponents.Editors.IntegerInput).ShowUpDown = !value;
                }
            }
        }
        #endregion
    }
    #endregion
}
