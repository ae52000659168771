/*
 * Runs a dialog in which the user picks one nesting for a feedback bar and confirms the quantities
 * for it. HandleEvents attaches the handlers and UnhandleEvents detaches them. On Shown, the grid
 * columns are built, both buttons are disabled, and the grid's automatic load asks LoadingDataAuto
 * for its data, which fetches the nestings for the bar's item. When loading completes, the buttons
 * are enabled again. OK reads five integers from the current row and stops with a message if any
 * is missing; otherwise it closes the dialog with OK and assigns the nesting to the bar.
 */
using System;
using System.Windows.Forms;
using ElnoRa;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.NestBar;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Feedback
{
    public sealed class FormFixNestingManager : FormBaseDialogManager<FormFixNesting>
    {
        #region Private members

        /// <summary>
        /// Bar given to the constructor: its Item value selects which nestings are loaded, and it
        /// receives the assignment when OK succeeds.
        /// </summary>
        private FeedbackHMasterRow selectedBar;
        /// <summary>
        /// Filled each time the grid loads, and used as the grid's data source.
        /// </summary>
        private NestBar_Table nestBarTable;
        /// <summary>
        /// Width applied to both grid columns.
        /// </summary>
        private const int WIDTH_COLUMN = 150;

        #endregion

        #region Constructor
        public FormFixNestingManager(FeedbackHMasterRow selectedBar)
        {
            this.selectedBar = selectedBar;
        }
        #endregion

        #region Private handler events

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
                Form.btnCancel.RaiseClick();
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            InitGridNesting();

            // Both buttons stay disabled until dgvNesting_LoadDataAutoCompleted runs, so OK cannot
            // act on a grid that is still loading.
            Form.btnCancel.Enabled = false;
            Form.btnOk.Enabled = false;
            Form.dgvNesting.LoadDataAuto();
        }


        private void dgvNesting_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            Form.btnCancel.Enabled = true;
            Form.dgvNesting.AllowUserToDeleteRows = false;
            Form.btnOk.Enabled = true;
        }
        private void dgvNesting_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // The table is kept in the field and also handed to the grid through the event
            // arguments.
            nestBarTable = LoadTable(selectedBar);
            e.DataSource = nestBarTable;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Form.Close();
        }      
        #endregion

        #region Protected overrides

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.Shown += Form_Shown;
            Form.KeyDown += Form_KeyDown;
            Form.dgvNesting.LoadDataAutoCompleted += dgvNesting_LoadDataAutoCompleted;
            Form.dgvNesting.LoadingDataAuto += dgvNesting_LoadingDataAuto;
            Form.btnCancel.Click += btnCancel_Click;
            Form.btnOk.Click += btnOk_Click;
        }

        /// <summary>
        /// Detaches every handler that HandleEvents attached, so no handler stays linked to the
        /// form.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.dgvNesting.LoadDataAutoCompleted -= dgvNesting_LoadDataAutoCompleted;
            Form.dgvNesting.LoadingDataAuto -= dgvNesting_LoadingDataAuto;
            Form.btnCancel.Click -= btnCancel_Click;
            Form.btnOk.Click -= btnOk_Click;
            Form.Shown -= Form_Shown;
            Form.KeyDown -= Form_KeyDown;
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
        }
        #endregion

        #region Private methods

        private NestBar_Table LoadTable(FeedbackHMasterRow selectedBar)
        {
            // The bar's Item value, converted to a string, is the only key used to find the
            // relevant nestings.
            return NestBar_Factory.GetRelevantNestings(selectedBar[FeedbackH.Item].ToString());
        }

        private void InitGridNesting()
        {
            var colName = SP_DataGridViewColumn.AddTextBoxColumn(NestBar_Row.NamePropName, "Nesting", true, true, false);
            // The quantity column is added to the grid before the name column, so it comes first
            // in the Columns collection.
            var colQty = SP_DataGridViewColumn.AddIntegerInputColumn((NestBar_Row.QtyConsomItemPropName), "Quantité consommée", false);
            colName.Width = WIDTH_COLUMN;
            colQty.Width = WIDTH_COLUMN;

            // The name column is set as the grid's search column before it is added to the grid.
            Form.dgvNesting.SetColumnRecherche(colName);

            Form.dgvNesting.Columns.Add(colQty);
            Form.dgvNesting.Columns.Add(colName);
        }

        private void AssignNestingToManualBar(int idNesting, int qtyConsomForItem, int idQty, int idUnit, int qtyFeedbackPiece)
        {
            // Passes the five values to the bar's own method in the same order.
            selectedBar.AssignNestingToManualBar(idNesting, qtyConsomForItem, idQty, idUnit, qtyFeedbackPiece);
        }

        private void ShowMissingInputMessage()
        {
            // The translated text is passed as both arguments of ElnoRa.MessageBox.Show.
            var msgErr = Traduction.TradWord("La pièce de feedback n'a pas été saisie");
            ElnoRa.MessageBox.Show(msgErr, msgErr);
        }

        #endregion

        #region Handlers events

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With no current row, OK does nothing and the dialog stays open.
            if (Form.dgvNesting.CurrentRow == null)
                return;

            // Each value is read with a fallback of -1, and -1 is treated as missing. For example,
            // if the feedback piece read yields -1, the message is shown and the dialog stays
            // open.
            var qtyFeedbackPiece = ((NestBar_Row)Form.dgvNesting.CurrentRow.DataBoundItem)[NestBar_Table.QtyPieceFeedbackPropName].ToInt32(-1);

            if(qtyFeedbackPiece ==-1)
            {
                ShowMissingInputMessage();
                return;
            }

            var idNesting = ((NestBar_Row)Form.dgvNesting.CurrentRow.DataBoundItem)[NestBar_Row.PropNameId].ToInt32(-1);
            var qtyConsomForItem = ((NestBar_Row)Form.dgvNesting.CurrentRow.DataBoundItem)[NestBar_Row.QtyConsomItemPropName].ToInt32(-1);
            var idQty= ((NestBar_Row)Form.dgvNesting.CurrentRow.DataBoundItem)[NestBar_Table.IdQty].ToInt32(-1);
            var idUnit = ((NestBar_Row)Form.dgvNesting.CurrentRow.DataBoundItem)[NestBar_Table.IdUnitPiece].ToInt32(-1);
            // The remaining four values are checked in turn, and the first one equal to -1 shows
            // the same message.
            if(idNesting == -1)
            {
                ShowMissingInputMessage();
                return;
            }

            if (qtyConsomForItem == -1)
            {
                ShowMissingInputMessage();
                return;
            }

            if (idQty == -1)
            {
                ShowMissingInputMessage();
                return;
            }

            if (idUnit == -1)
            {
                ShowMissingInputMessage();
                return;
            }

            ((Form)Form).DialogResult = DialogResult.OK;
            Form.Close();
            // The assignment runs only after the dialog has been given DialogResult.OK and closed,
            // and only when all five values passed the checks above.
            AssignNestingToManualBar(idNesting, qtyConsomForItem, idQty, idUnit, qtyFeedbackPiece);
        }
        #endregion
    }
}
