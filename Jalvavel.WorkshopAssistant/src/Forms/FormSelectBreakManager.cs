/*
 * Runs a modal dialog that lets the user pick a feedback break either from a grid bound to a
 * supplied table or by scanning a barcode framed by asterisks. The constructor binds the table and
 * builds the grid column, HandleEvents wires the grid, buttons and form key events, and
 * UnhandleEvents detaches the same five handlers. Double-click, OK, Return and a matching scan all
 * set DialogResult to OK and close, while Escape and Cancel set Cancel. The caller then reads
 * IdFeedbackBreak, where a scanned id takes precedence over the grid selection.
 */
namespace Jalvavel.WorkshopAssistant.Forms
{
    using ElnoRa;
    using NormeLin.Plm.Feedback;
    using System;
    using ValvoNia.Base;
    using Jalvavel.Forms;
    using System.Linq;
    using System.Windows.Forms;
    using Jalvavel.Forms.Data;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;

    internal sealed class FormSelectBreakManager : FormManager<FormSelectBreak>, ElnoRa.SimpleManagedForm
    {
        /// <summary>
        /// Rows offered for selection, also searched when a scanned barcode must be matched to an
        /// existing break.
        /// </summary>
        private NormeLin.Plm.Feedback.FeedbackBreak_Table table;

        /// <summary>
        /// Characters collected between the opening and closing asterisk of a scan, reset to null
        /// at each start and end.
        /// </summary>
        private string barCode = null;
        /// <summary>
        /// True after an opening asterisk, so that following key presses are buffered instead of
        /// reaching the form's controls.
        /// </summary>
        private bool _startBarCode = false;

        /// <summary>
        /// Set only by a successful scan in ctrlInReading.
        /// </summary>
        private int? selectedId = null;


        public string Name
        {
            get { return this.Form.Name; }
        }

        public int? IdFeedbackBreak
        {
            get
            {
                if (this.selectedId != null)
                    return this.selectedId;

                // Falls back to the grid only when exactly one row is selected; none or several
                // selected rows give null.
                if (this.Form.dgvFeedbackBreak.SelectedRow != null && this.Form.dgvFeedbackBreak.SelectedRow.Count == 1)
                {
                    return ((this.Form.dgvFeedbackBreak.SelectedRow[0].DataBoundItem as NormeLin.Plm.Feedback.FeedbackBreak_Row).FBR_ID).ToInt32(0);
                }

                return null;
            }
        }

        internal FormSelectBreakManager(NormeLin.Plm.Feedback.FeedbackBreak_Table feedbackBreakTable)
        {
            this.table = feedbackBreakTable;

            // Lets the form see key presses before the focused control, which the Escape and
            // Return shortcuts and the barcode reader depend on.
            this.Form.KeyPreview = true;

            this.Form.dgvFeedbackBreak.EditGrid = false;

            // Columns are added before the table is bound as the data source.
            this.InitializeFeedbackDatagrids();

            this.Form.dgvFeedbackBreak.DataSource = this.table;
        }

        private void InitializeFeedbackDatagrids()
        {
            // IdFeedbackBreak
            System.Windows.Forms.DataGridViewColumn column;
            column = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(FeedbackBreak_Row.Property.FBR_ID.ToString(), FeedbackBreak_Row.Property.FBR_ID.ToString(), true);
            column.MinimumWidth = 300;
            column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Form.dgvFeedbackBreak.Columns.Add(column);

            // BreakPauseReasonCode
            column.HeaderText = Traduction.TradWord(FeedbackBreak_Row.Property.BreakPauseReasonCode.ToString());
        }

        protected override void Trad()
        {
            base.Trad();

            this.Form.btnCancel.Text = Traduction.TradWord("Annuler");
            this.Form.btnOk.Text = Traduction.TradWord("Valider");
            this.Form.Text = Traduction.TradWord("Sélectionner une pause (code table 02)");
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.dgvFeedbackBreak.CellDoubleClick += this.cb_CellDoubleClick;
            this.Form.btnOk.Click += this.btnOk_Click;
            this.Form.KeyDown += this.FormCancel_KeyDown;
            this.Form.btnCancel.Click += this.btnCancel_Click;
            this.Form.KeyPress += this.FormSelectBreak_KeyPress;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Detaches exactly the five handlers added in HandleEvents.
            this.Form.dgvFeedbackBreak.CellDoubleClick -= this.cb_CellDoubleClick;
            this.Form.btnOk.Click -= this.btnOk_Click;
            this.Form.btnCancel.Click -= this.btnCancel_Click;
            this.Form.KeyDown -= this.FormCancel_KeyDown;
            this.Form.KeyPress -= this.FormSelectBreak_KeyPress;
        }

        public System.Windows.Forms.Form GetForm()
        {
            return this.Form;
        }

        private void cb_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report a negative row or column index, so double-clicks on headers are
            // ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            if (sender is ElnoRa.SP_DataGridView)
            {
                if (this.Form.dgvFeedbackBreak.SelectedRow != null)
                {
                    // Closes with OK only for a single selected row, the same condition
                    // IdFeedbackBreak uses when reading the grid.
                    if (this.Form.dgvFeedbackBreak.SelectedRow.Count == 1)
                    {
                        this.Form.DialogResult = DialogResult.OK;

                        this.Close();
                    }
                }
            }
        }

        private void FormCancel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Suppressing the key keeps Escape and Return from also reaching the focused
                // control, so each shortcut produces one button click.
                e.SuppressKeyPress = true;
                e.Handled = true;
                this.Form.btnCancel.RaiseClick();
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                this.Form.btnOk.RaiseClick();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Form.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Form.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FormSelectBreak_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            Console.WriteLine("KeyPress : " + (e.KeyChar == '\r' ? "Return" : e.KeyChar.ToString()));

            // Scans arrive as ordinary key presses framed by asterisks: for the keys *, 1, 2, *
            // the buffer holds "12" when the closing asterisk hands it to ctrlInReading.
            if (!_startBarCode)
            {
                if (e.KeyChar == '*')
                {
                    _startBarCode = true;
                    barCode = null;

                    Console.WriteLine("Barcode start *");
                    e.Handled = true;
                }
            }
            else if (e.KeyChar == '*')
            {
                e.Handled = true;
                _startBarCode = false;

                // An empty scan, two asterisks in a row, is dropped without an alert.
                if ((!string.IsNullOrEmpty(barCode) ? 0 : 1) == 0)
                {
                    // A false result covers a wrong barcode type, no matching row, and an
                    // exception already shown by ctrlInReading, so the invalid-barcode alert can
                    // follow an error message.
                    if (this.ctrlInReading(barCode) == false)
                    {
                        Helper.AlertInvalidBarCode(barCode, Form);
                    }
                }

                barCode = null;
            }
            else
            {
                // Buffered characters are marked handled so they are not typed into the grid.
                e.Handled = true;
                barCode += e.KeyChar.ToString();
                Console.WriteLine("Barcode : " + e.KeyChar.ToString());
            }
        }
        private bool ctrlInReading(string barCode)
        {
            bool flag = false;
            FormSelectBreakManager.BarCodeMatcher matcher = new FormSelectBreakManager.BarCodeMatcher()
            {
                barCode = barCode
            };
            Console.WriteLine("ctrlInReading : " + this.barCode);
            try
            {
                // Only barcodes classified as FeedbackBreak can select a row; any other type
                // leaves flag false.
                BarcodeType barcodeType = Helper.GetBarcodeType(matcher.barCode);
                if (barcodeType != BarcodeType.Arret)
                {
                    if (barcodeType == BarcodeType.FeedbackBreak)
                    {
                        // The scan must name a break present in the table: its inner id is
                        // compared with each row's FBR_ID.
                        if (this.table.Any<FeedbackBreak_Row>(new Func<FeedbackBreak_Row, bool>(matcher.ControlWordPause)))
                        {
                            flag = true;
                            // Storing the id before closing makes IdFeedbackBreak return it
                            // regardless of the grid selection.
                            this.selectedId = new Int32?(Extension.InnerId(matcher.barCode));
                            this.Form.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ElnoRa.MessageBox.Show(exception);
            }
            return flag;
        }
        /// <summary>
        /// Carries the scanned barcode into the predicate handed to Any; InnerId is recomputed for
        /// each row it tests.
        /// </summary>
        private sealed class BarCodeMatcher
        {
            public string barCode;

            internal bool ControlWordPause(FeedbackBreak_Row f)
            {
                return ((f.FBR_ID).ToInt32(0) == Extension.InnerId(this.barCode) ? 1 : 0) != 0;
            }
        }
    }
}
