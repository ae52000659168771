/*
 * Drives a search dialog that looks up subcontracting records by assembly name or part name, shows
 * them in a grid and hands the chosen record's identifiers to a caller-supplied callback. Checking
 * one of the two mode boxes sets the search mode and rebuilds the grid columns for that mode.
 * Pressing Enter in the pattern box calls LoadData, which starts the grid's automatic load. The
 * grid's load events then disable the pattern box, fetch rows through GetData and show the row
 * count. Double-click, the Go To button or Enter outside the grid run FormValidate, which copies
 * ID fields from the current row into the result arguments, invokes the callback and hides the
 * form.
 */
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Subcontracting;
using System;
using System.Linq;
using System.Windows.Forms;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;

namespace Jalvavel.Forms.Plm.Subcontracting.Search
{
    /// <summary>
    /// Wraps a FormSubContractingSearch instance, exposed as Form, and wires its controls to the
    /// search and selection logic below.
    /// </summary>
    public class FormSubContractingSearchManager : FormManager<FormSubContractingSearch>
    {
        #region Fields and properties
        /// <summary>
        /// Set while the grid is loading and cleared when the load completes; LoadData refuses to
        /// start a new load while it is true, so repeated Enter presses cannot overlap loads.
        /// </summary>
        private bool yielding;
        /// <summary>
        /// Chosen by the checked mode box; it decides both which columns InitDgvResults builds and
        /// which flag GetData passes to the search factory.
        /// </summary>
        private SearchMode searchMode;
        /// <summary>
        /// Receives the selection built by FormValidate; when it is null, selecting a row neither
        /// reports anything nor hides the form.
        /// </summary>
        private Action<SubContractingSearchResultArgs> selectResultAction;
        /// <summary>
        /// Snapshot of the pattern box taken by LoadData and read later by GetData, so the query
        /// uses the text as it was when the load was requested.
        /// </summary>
        private string textSearch;

        private enum SearchMode
        {
            ByAssemblyName,
            ByPartName
        }

        private const int Delay = 100;

        /// <summary>
        /// Raised from OnFormClosed with the form as sender, letting callers react to the dialog
        /// closing without subscribing to the form itself.
        /// </summary>
        public event FormClosedEventHandler FormClosed;
        #endregion

        #region Constructors
        /// <summary>
        /// Only the callback and control settings are set here; the grid gets no columns until a
        /// mode box becomes checked.
        /// </summary>
        public FormSubContractingSearchManager(Action<SubContractingSearchResultArgs> selectResultAction)
        {
            this.selectResultAction = selectResultAction;

            // Upper-case casing normalises typed patterns before they reach the search.
            Form.tbSearchPattern.TextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            Form.lblResult.Text = string.Empty;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Drops the grid's data, the stored pattern and the callback so that no reference to them
        /// remains after disposal.
        /// </summary>
        public override void Dispose()
        {
            Form.bsResults.DataSource = null;
            this.textSearch = null;
            base.Dispose();
            this.selectResultAction = null;
        }

        public override void Load()
        {
            base.Load();

            // Checking the assembly box raises CheckedChanged, so, with that handler attached,
            // this selects ByAssemblyName as the starting mode and builds the initial columns.
            Form.chkAssembly.Checked = true;
        }
        #endregion
        #region Inherited methods
        /// <summary>
        /// Every handler attached here is detached in UnhandleEvents, so a handler added here also
        /// needs a matching removal there.
        /// </summary>
        protected override void HandleEvents()
        {
            Form.Shown += this.FormSearchMhu_Shown;

            Form.CmbFind.PopupOpen += this.cmbFind_PopupOpen;
            Form.chkAssembly.CheckedChanged += this.chkArticle_CheckedChanged;
            Form.chkPart.CheckedChanged += this.chkArticle_CheckedChanged;
            Form.dgvResults.CellDoubleClick += this.DgvResults_CellDoubleClick;
            Form.dgvResults.LoadingDataAuto += this.DgvResults_LoadingDataAuto;
            Form.dgvResults.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(DgvResults_LoadDataAutoCompleted);
            Form.btnGoto.Click += this.btnGoto_Click;
            Form.tbSearchPattern.KeyDown += this.tbSearchPattern_KeyDown;
            Form.KeyDown += this.FormSearchMhu_KeyDown;
            Form.FormClosed += this.FormSearchMhu_FormClosed;
            Form.btnClose.Click += this.btnClose_Click;
            Form.tbSearchPattern.KeyPress += this.tbSearchPattern_KeyPress;
            Form.tbSearchPattern.TextChanged += this.tbSearchPattern_TextChanged;
            Form.dgvResults.BeginLoadDataAuto += this.DgvResults_BeginLoadDataAuto;
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            Form.Shown -= this.FormSearchMhu_Shown;

            Form.CmbFind.PopupOpen -= this.cmbFind_PopupOpen;
            Form.chkAssembly.CheckedChanged -= this.chkArticle_CheckedChanged;
            Form.dgvResults.CellDoubleClick -= this.DgvResults_CellDoubleClick;
            Form.dgvResults.LoadingDataAuto -= this.DgvResults_LoadingDataAuto;
            Form.dgvResults.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(this.DgvResults_LoadDataAutoCompleted);
            Form.dgvResults.BeginLoadDataAuto -= this.DgvResults_BeginLoadDataAuto;
            Form.btnGoto.Click -= this.btnGoto_Click;
            Form.tbSearchPattern.KeyDown -= this.tbSearchPattern_KeyDown;
            Form.KeyDown -= this.FormSearchMhu_KeyDown;
            Form.FormClosed -= this.FormSearchMhu_FormClosed;
            Form.btnClose.Click -= this.btnClose_Click;
            Form.chkPart.CheckedChanged -= this.chkArticle_CheckedChanged;
            Form.tbSearchPattern.KeyPress -= this.tbSearchPattern_KeyPress;
            Form.tbSearchPattern.TextChanged -= this.tbSearchPattern_TextChanged;

            base.UnhandleEvents();
        }

        protected override void Trad()
        {
            base.Trad();

            // The caption is passed through TradWord after the base translation step.
            Form.Text = Form.Text.TradWord();
        }

        /// <summary>
        /// Copies nothing and adds no logic: the form's close arguments are passed straight to this
        /// manager's subscribers.
        /// </summary>
        protected virtual void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.FormClosed != null)
                this.FormClosed(sender, e);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Adds columns to an already cleared grid; their display order is the order of the Add
        /// calls, so the layout depends on searchMode and Param.bPhase.
        /// </summary>
        private void InitDgvResults()
        {
            Form.dgvResults.TradContext = 1;
            Form.dgvResults.AllowCellFormattingOnSort = true;

            //Assembly Column
            if (searchMode == SearchMode.ByPartName)
            {
                // In part mode an image column and an assembly text column come first, and the
                // image column is frozen so it stays visible while scrolling horizontally.
                var colAssemblyImg = SP_DataGridViewColumn.AddImageColumn(aps.aicm(169635), ElnoRa.SP_ImageColumnType.AssemblyBe, true, aps.aicm(169647).TradWord());

                var colAssembly = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(169602), aps.aicm(169610), true);
                colAssembly.Name = aps.aicm(169658);
                colAssembly.HeaderText = aps.aicm(169619).TradWord();
                colAssemblyImg.Frozen = true;

                Form.dgvResults.Columns.Add(colAssemblyImg);
                Form.dgvResults.Columns.Add(colAssembly);
            }

            //Assembly Column
            var colAssemblyName = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(169697), aps.aicm(169705), true);
            colAssemblyName.Width = 100;
            colAssemblyName.Name = aps.aicm(169444);
            Form.dgvResults.Columns.Add(colAssemblyName);

            //CO Name Column
            var colCoName = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(169262), aps.aicm(169270), true);
            colCoName.Width = 100;
            Form.dgvResults.Columns.Add(colCoName);

            //WO Name Column
            var colWoName = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(169277), aps.aicm(169388), true, aps.aicm(169351).TradWord());
            colWoName.Width = 100;
            Form.dgvResults.Columns.Add(colWoName);

            var colDetail = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(169464), aps.aicm(169471), true);
            colDetail.Width = 100;
            Form.dgvResults.Columns.Add(colDetail);

            //Drawing Column
            var colDrawing = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(169692), aps.aicm(169254), true);
            colDrawing.Width = 100;
            Form.dgvResults.Columns.Add(colDrawing);

            //Task Column
            var colTask = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(169717), aps.aicm(169725), true);
            colTask.Width = 100;
            Form.dgvResults.Columns.Add(colTask);

            // Assembly mode gets a single extra column after the task column; part mode instead
            // gets the supplier, category and reference columns below.
            if (searchMode == SearchMode.ByAssemblyName)
            {
                var colAssemblyExtra = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(169410), aps.aicm(169427), true);
                Form.dgvResults.Columns.Add(colAssemblyExtra);
            }

            if (searchMode == SearchMode.ByPartName)
            {
                var colSupplier = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(169001), aps.aicm(168986), true);
                var colCategory = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(169062), aps.aicm(169070));
                var colRef = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(169078), aps.aicm(169086));
                colSupplier.Width = 100;

                Form.dgvResults.Columns.Add(colSupplier);
                Form.dgvResults.Columns.Add(colCategory);
                Form.dgvResults.Columns.Add(colRef);
            }

            // With Param.bPhase set, two more columns come next in either mode, before the
            // part-only columns.
            if (Param.bPhase)
            {
                var colAssemblyLength = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(169031), aps.aicm(169039), true);
                colAssemblyLength.Width = 100;
                Form.dgvResults.Columns.Add(colAssemblyLength);

                var colAssemblyWidth = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(169045), aps.aicm(169053), true);
                colAssemblyWidth.Width = 100;
                Form.dgvResults.Columns.Add(colAssemblyWidth);
            }

            // Part mode ends with part length, two measure columns, a remaining length column and
            // a last column given its own translated header.
            if (searchMode == SearchMode.ByPartName)
            {
                var colPartLength = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(169121), aps.aicm(169129), true);
                colPartLength.Width = 100;
                Form.dgvResults.Columns.Add(colPartLength);

                var colPartWidthMeasure = SP_DataGridViewColumn.AddTextBoxMesureColumn(aps.aicm(169089), aps.aicm(168986), aps.aicm(169145));
                Form.dgvResults.Columns.Add(colPartWidthMeasure);

                var colPartLengthMeasure = SP_DataGridViewColumn.AddTextBoxMesureColumn(aps.aicm(169137), aps.aicm(168986), aps.aicm(169145));
                Form.dgvResults.Columns.Add(colPartLengthMeasure);

                var colRemLength = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(169097), aps.aicm(169105), true);
                Form.dgvResults.Columns.Add(colRemLength);

                var colPartW = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(169195), aps.aicm(169388), true);
                colPartW.HeaderText = aps.aicm(169113).TradWord();
                colPartW.Width = 100;
                Form.dgvResults.Columns.Add(colPartW);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Runs when a load begins; it locks the pattern box and sets yielding so no second load
        /// can start until DgvResults_LoadDataAutoCompleted clears it.
        /// </summary>
        private void DgvResults_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            Form.tbSearchPattern.Enabled = false;
            this.yielding = true;
            Form.dgvResults.ClearSelection();
        }

        /// <summary>
        /// The grid takes its rows from whatever GetData returns, which is null if the query
        /// failed.
        /// </summary>
        private void DgvResults_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            e.DataSource = GetData();
        }

        /// <summary>
        /// ForceGridFocus is turned off so that focus goes back to the re-enabled pattern box,
        /// ready for the next search.
        /// </summary>
        private void DgvResults_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            e.ForceGridFocus = false;
            this.Form.tbSearchPattern.Enabled = true;
            this.Form.tbSearchPattern.Focus();
            // The count shown comes from the grid's rows after the load, formatted together with a
            // translated word.
            this.Form.lblResult.Text = string.Format(aps.aicm(168776), this.Form.dgvResults.Rows.Count, aps.aicm(168785).TradWord());
            this.yielding = false;
        }

        /// <summary>
        /// Puts the caret in the pattern box as soon as the dialog appears, so typing can start at
        /// once.
        /// </summary>
        private void FormSearchMhu_Shown(object sender, EventArgs e)
        {
            this.Form.ActiveControl = Form.tbSearchPattern.TextBox;
            this.Form.tbSearchPattern.TextBox.Focus();
        }

        private void FormSearchMhu_FormClosed(object sender, FormClosedEventArgs e)
        {
            OnFormClosed(sender, e);
        }

        /// <summary>
        /// Escape goes through the Close button handler; Enter confirms a selection only when the
        /// grid lacks focus.
        /// </summary>
        private void FormSearchMhu_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
                btnClose_Click(Form.btnClose, new System.EventArgs());
            else if (e.KeyData == Keys.Enter && !Form.dgvResults.Focused)
                FormValidate();
        }

        /// <summary>
        /// Down arrow moves focus from the pattern box into the result grid for keyboard selection.
        /// </summary>
        private void tbSearchPattern_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                Form.dgvResults.Focus();
        }

        /// <summary>
        /// Enter in the pattern box starts a search, and only when the box holds text.
        /// </summary>
        private void tbSearchPattern_KeyPress(object sender, KeyPressEventArgs e)
        {
            var textBox = (DevComponents.DotNetBar.TextBoxItem)sender;
            if (e.KeyChar == '\r')
            {
                if (!string.IsNullOrEmpty(textBox.Text))
                    LoadData();
            }
        }

        /// <summary>
        /// Any edit to the pattern unbinds the old results, so rows from the previous pattern are
        /// not left on screen.
        /// </summary>
        private void tbSearchPattern_TextChanged(object sender, EventArgs e)
        {
            this.Form.bsResults.DataSource = null;
        }

        private void btnGoto_Click(object sender, EventArgs e)
        {
            FormValidate();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Form.Close();
        }

        #region Contextual menu
        private void cmbFind_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            // The context menu opens only when a result row is selected.
            e.Cancel = (Form.dgvResults.SelectedRow.Count == 0);
        }
        #endregion

        #endregion


        /// <summary>
        /// Shared by both mode boxes; the sender tells which mode was chosen.
        /// </summary>
        private void chkArticle_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            // Unchecking also raises this event; returning then means only the newly checked box
            // rebuilds the grid.
            if (((DevComponents.DotNetBar.CheckBoxItem)sender).Checked == false)
                return;

            // Rows and columns are cleared because the two modes use different column sets, which
            // InitDgvResults then rebuilds from nothing.
            Form.dgvResults.Rows.Clear();
            Form.dgvResults.Columns.Clear();
            this.Form.tbSearchPattern.MaxLength = 15;
            if (sender == Form.chkAssembly)
                this.searchMode = SearchMode.ByAssemblyName;
            else if (sender == Form.chkPart)
                this.searchMode = SearchMode.ByPartName;

            InitDgvResults();

            this.Form.tbSearchPattern.Focus();

            // After a mode switch the existing pattern is searched again, but only when it has at
            // least two characters and is not all whitespace; a one-character pattern such as "A"
            // is not reloaded.
            if (!string.IsNullOrWhiteSpace(this.Form.tbSearchPattern.Text) && Form.tbSearchPattern.Text.Length > 1)
                LoadData();
        }

        /// <summary>
        /// Captures the pattern and starts a load only if no load is running, by either the
        /// yielding flag or the grid's own IsProcessing, and the pattern has non-whitespace text.
        /// </summary>
        private void LoadData()
        {
            this.textSearch = Form.tbSearchPattern.Text;

            if (this.yielding == false && this.Form.dgvResults.IsProcessing == false && !string.IsNullOrWhiteSpace(this.textSearch))
            {
                Form.dgvResults.LoadDataAuto();
            }
        }

        /// <summary>
        /// Runs during the grid's load and turns the stored pattern into a query for the current
        /// mode.
        /// </summary>
        private object GetData()
        {
            object obj = null;

            try
            {
                var pattern = this.textSearch;
                // Each '?' becomes '%', so a pattern typed as "AB?12" is sent as "AB%12".
                pattern = this.textSearch.Replace('?', '%');

                // When the pattern lacks the marker string, it is wrapped in a format template
                // before being sent.
                if (pattern.Contains(aps.aicm(168866)) == false)
                    pattern = string.Format(aps.aicm(168880), pattern);

                switch (this.searchMode)
                {
                case SearchMode.ByAssemblyName:
                    // Both modes call the same factory method on the current company; only the
                    // boolean argument differs, false here and true for part mode.
                    obj = SubContractingFindResults_Factory.FindByAssPartNam(CurrentCompany.ID, pattern, false, '!');
                    break;

                case SearchMode.ByPartName:
                    obj = SubContractingFindResults_Factory.FindByAssPartNam(CurrentCompany.ID, pattern, true, '!');
                    break;

                default:
                    break;
                }
            }
            catch (Exception x)
            {
                // A failed query is shown to the user instead of being thrown, and obj stays null,
                // so the grid receives no rows.
                ElnoRa.Data.MessageBox.Show(x);
            }

            return obj;
        }

        private void DgvResults_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            FormValidate();
        }

        /// <summary>
        /// Builds the selection from the grid's current row and hands it to the callback; nothing
        /// happens when no row is selected or current.
        /// </summary>
        private void FormValidate()
        {
            if (Form.dgvResults.SelectedRow.Count == 0)
                return;

            if (Form.dgvResults.CurrentRow == null)
                return;

            var result = new SubContractingSearchResultArgs();
            // The bound item must be a Row; any other item type, or none, leaves the dialog open
            // and the callback uncalled.
            var row = Form.dgvResults.CurrentRow.DataBoundItem as Row;
            if (row != null)
            {
                if (this.selectResultAction != null)
                {
                    // Each ID field is copied only when the row has that property, converted with
                    // ToInt32 given a fallback of 0; a row without one of these properties leaves
                    // that field of the result unset.
                    if (row.ContainProperty(aps.aicm(168895)))
                        result.SUP_ID = row[aps.aicm(168895)].ToInt32(0);

                    if (row.ContainProperty(aps.aicm(168851)))
                        result.COM_ID = row[aps.aicm(168851)].ToInt32(0);

                    if (row.ContainProperty(aps.aicm(168932)))
                        result.DWG_ID = row[aps.aicm(168932)].ToInt32(0);
                    
                    if (row.ContainProperty(aps.aicm(168939)))
                        result.ASS_ID = row[aps.aicm(168939)].ToInt32(0);
                    
                    if (row.ContainProperty(aps.aicm(168946)))
                        result.PCE_ID = row[aps.aicm(168946)].ToInt32(0);

                    if (row.ContainProperty(aps.aicm(168905)))
                        result.MEF_ID = row[aps.aicm(168905)].ToInt32(0);

                    // The callback runs before the form is hidden.
                    this.selectResultAction(result);
                    // The form is hidden rather than closed, so FormClosed is not raised by a
                    // selection.
                    Form.Hide();
                }
            }
        }
    }
}
