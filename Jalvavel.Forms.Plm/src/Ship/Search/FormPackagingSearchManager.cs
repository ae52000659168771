/*
 * Runs a search dialog that finds packaging or shipping records by assembly name, part name,
 * package or shipment, and passes the chosen row's ids to a callback the caller supplies. Checking
 * a box picks a find mode, sets the search box's maximum length and rebuilds the grid columns for
 * the current target. A search stores the box text in m_sSearchTerms and asks the grid to load
 * data itself. The grid's begin, loading and completed events then bracket the query: the box is
 * disabled and _isLoading is set until the load finishes. Picking a row copies whichever id
 * columns it has into the result, calls the callback and hides the form.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageFindResults;
using NormeLin.Plm.Ship.PackageType;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentFindResults;

namespace Jalvavel.Forms.Plm.Ship.Search
{
    public class FormPackagingSearchManager : FormManager<FormPackagingSearch>
    {
        #region Private Members
        
        /// <summary>
        /// Set by BeginLoadDataAuto and cleared by LoadDataAutoCompleted; _search returns early
        /// while it is true, so a second load cannot start during a running one.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// Chooses between the package and shipment factories and column layouts; it keeps its
        /// default value when the two-argument constructor is used.
        /// </summary>
        private SearchTarget _target;
        /// <summary>
        /// Set only in _checkBoxChanged; until a box is checked it holds the enum's zero value,
        /// ByAssemblyName.
        /// </summary>
        private FindByMode _mode;
        private PackageType_Table _packageTypeTable;
        /// <summary>
        /// Receives the ids of the picked row; _selectResult passes nothing on while this is null,
        /// and Dispose sets it to null.
        /// </summary>
        private Action<PackagingSearchResultArgs> _selectResultAction;
        /// <summary>
        /// Last text read from the search box by _search; _getAutoLoadDataSource builds its pattern
        /// from it, so it must be set before LoadDataAuto raises LoadingDataAuto.
        /// </summary>
        private string m_sSearchTerms;
        #endregion Private Members

        #region Public Events
        
        public event FormClosedEventHandler FormClosed;
        #endregion Public Events

        #region Construction
        
        public FormPackagingSearchManager(PackageType_Table packageTypeTable, Action<PackagingSearchResultArgs> selectResultAction)
        {
            _packageTypeTable = packageTypeTable;
            _selectResultAction = selectResultAction;

            // Upper-casing the typed text means every pattern reaches the factories in upper case.
            Form.tbSearchPattern.TextBox.CharacterCasing = CharacterCasing.Upper;
            // Runs before any target is known, so the first layout is always the
            // package-components one until a check box rebuilds the columns.
            BuildShippingSearchColumns.PackageComponents(Form.dgvResults, _packageTypeTable, false);
        }
        /// <summary>
        /// The chained constructor runs first, so _target is assigned only after the initial
        /// columns are built.
        /// </summary>
        public FormPackagingSearchManager(SearchTarget target, PackageType_Table packageTypeTable, Action<PackagingSearchResultArgs> selectResultAction)
            : this (packageTypeTable, selectResultAction)
        {
            _target = target;
        }
        #endregion Construction

        #region Public Functions

        /// <summary>
        /// The results are unbound from the binding source before base.Dispose runs, and the
        /// callback is cleared so _selectResult can no longer pass results out.
        /// </summary>
        public override void Dispose()
        {
            Form.bsResults.DataSource = null;
            _selectResultAction = null;
            base.Dispose();
            _packageTypeTable = null;
            m_sSearchTerms = null;
        }
        /// <summary>
        /// Param.PackageComponentsView decides which of the part and assembly boxes shows and which
        /// starts checked; if HandleEvents has already attached _checkBoxChanged, that check also
        /// sets the first mode and column layout.
        /// </summary>
        public override void Load()
        {
            PackageComponentsView packageComponentsView;

            base.Load();
            packageComponentsView = Param.PackageComponentsView;
            switch (packageComponentsView)
            {
                case PackageComponentsView.Parts:
                    Form.chkAssembly.Visible = false;
                    Form.chkPart.Checked = true;
                    break;
                case PackageComponentsView.Assemblies:
                    Form.chkPart.Visible = false;
                    Form.chkAssembly.Checked = true;
                    break;
                // Both boxes stay visible here, and assembly is the starting choice.
                case PackageComponentsView.Both:
                    Form.chkAssembly.Checked = true;
                    break;
            }

            // The shipment box appears only for the shipping target, because _getValueShipment
            // returns null for packaging.
            Form.chkPackage.Visible = Param.PackageManagement;
            Form.chkShipment.Visible = _target == SearchTarget.Shipping;
        }
        #endregion Public Functions

        #region Protected Functions
        
        /// <summary>
        /// Passes the form's close on to FormClosed subscribers, with the form as sender.
        /// </summary>
        protected virtual void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            FormClosed?.Invoke(sender, e);
        }
        /// <summary>
        /// Each subscription here has a matching removal in UnhandleEvents; a handler added to one
        /// list and not the other would stay attached.
        /// </summary>
        protected override void HandleEvents()
        {
            Form.Shown += _formShown;
            Form.dgvResults.BeginLoadDataAuto += _dgvResults_BeginLoadDataAuto;
            Form.dgvResults.LoadingDataAuto += _dgvResults_LoadingDataAuto;
            Form.dgvResults.LoadDataAutoCompleted += _dgvResults_LoadDataAutoCompleted;
            Form.chkPart.CheckedChanged += _checkBoxChanged;
            Form.chkAssembly.CheckedChanged += _checkBoxChanged;
            Form.chkPackage.CheckedChanged += _checkBoxChanged;
            Form.chkShipment.CheckedChanged += _checkBoxChanged;
            Form.tbSearchPattern.TextChanged += _tbSearchPattern_TextChanged;
            Form.tbSearchPattern.KeyPress += _tbSearchPattern_KeyPress;
            Form.tbSearchPattern.KeyDown += _tbSearchPattern_KeyDown;
            Form.btnGoto.Click += _btnGoto_Click;
            Form.btnClose.Click += _btnClose_Click;
            Form.FormClosed += _formClosed;
            Form.CmbFind.PopupOpen += _cmbFind_PopupOpen;
            Form.dgvResults.CellDoubleClick += _dgvResults_CellDoubleClick;
            Form.KeyDown += _formKeyDown;
            base.HandleEvents();
        }
        protected override void UnhandleEvents()
        {
            Form.Shown -= _formShown;
            Form.dgvResults.BeginLoadDataAuto -= _dgvResults_BeginLoadDataAuto;
            Form.dgvResults.LoadingDataAuto -= _dgvResults_LoadingDataAuto;
            Form.dgvResults.LoadDataAutoCompleted -= _dgvResults_LoadDataAutoCompleted;
            Form.chkPart.CheckedChanged -= _checkBoxChanged;
            Form.chkAssembly.CheckedChanged -= _checkBoxChanged;
            Form.chkPackage.CheckedChanged -= _checkBoxChanged;
            Form.chkShipment.CheckedChanged -= _checkBoxChanged;
            Form.tbSearchPattern.TextChanged -= _tbSearchPattern_TextChanged;
            Form.tbSearchPattern.KeyPress -= _tbSearchPattern_KeyPress;
            Form.tbSearchPattern.KeyDown -= _tbSearchPattern_KeyDown;
            Form.btnGoto.Click -= _btnGoto_Click;
            Form.btnClose.Click -= _btnClose_Click;
            Form.FormClosed -= _formClosed;
            Form.CmbFind.PopupOpen -= _cmbFind_PopupOpen;
            Form.dgvResults.CellDoubleClick -= _dgvResults_CellDoubleClick;
            Form.KeyDown -= _formKeyDown;
            base.UnhandleEvents();
        }
        protected override void Trad()
        {
            base.Trad();
            Form.Text = Traduction.TradWord(Form.Text);
        }
        #endregion Protected Functions

        #region Private Handling
        
        /// <summary>
        /// Locks the search box so the pattern cannot change while the query runs, and drops the
        /// old selection.
        /// </summary>
        private void _dgvResults_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            Form.tbSearchPattern.Enabled = false;
            Form.dgvResults.ClearSelection();
            _isLoading = true;
        }
        /// <summary>
        /// Whatever _getAutoLoadDataSource returns becomes the grid's data source, including null
        /// after an error.
        /// </summary>
        private void _dgvResults_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            e.DataSource = _getAutoLoadDataSource();
        }
        /// <summary>
        /// Setting ForceGridFocus to false keeps focus off the grid, so after a load the user is
        /// back in a re-enabled search box.
        /// </summary>
        private void _dgvResults_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            e.ForceGridFocus = false;
            DataGridViewColumn column = Form.dgvResults.Columns[m_sSearchTerms];
            if (column != null)
            {
                column.Visible = _mode == FindByMode.ByPartName;
            }
            Form.tbSearchPattern.Enabled = true;
            _isLoading = false;
            Form.tbSearchPattern.Focus();
        }
        private void _search()
        {
            // The text is stored before the guards, so m_sSearchTerms follows the box even when
            // the search is skipped.
            m_sSearchTerms = Form.tbSearchPattern.Text;
            if (_isLoading)
            {
                return;
            }

            // Blank or whitespace-only text never starts a load.
            if (string.IsNullOrWhiteSpace(m_sSearchTerms))
            {
                return;
            }

            // A grid that is still processing also blocks a new load.
            if (Form.dgvResults.IsProcessing)
            {
                return;
            }

            Form.dgvResults.LoadDataAuto();
        }
        /// <summary>
        /// Builds a wildcard pattern: each '?' becomes '%', and text with no '%' is wrapped in '%'
        /// on both sides. For example, "AB12" becomes "%AB12%", while "AB?12" becomes "AB%12" and
        /// is used as is. Any exception is shown in a message box and null is returned.
        /// </summary>
        private object _getAutoLoadDataSource()
        {
            object value = null;

            try
            {
                var sSearch = m_sSearchTerms;
                sSearch = m_sSearchTerms.Replace('?', '%');
                if (!sSearch.Contains("%"))
                {
                    sSearch = $"%{sSearch}%";
                }

                // A mode with no case here leaves value null.
                switch (_mode)
                {
                    case FindByMode.ByAssemblyName:
                        value = _getValueAssemblyName(sSearch);
                        break;
                    case FindByMode.ByPartName:
                        value = _getValuePartName(sSearch);
                        break;
                    case FindByMode.ByPackage:
                        value = _getValuePackage(sSearch);
                        break;
                    case FindByMode.ByShipment:
                        value = _getValueShipment(sSearch);
                        break;
                }
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }

            return value;
        }
        /// <summary>
        /// Each of the four getters picks the package or shipment factory from _target, passing the
        /// current company id, the pattern and '!'; any other target value yields null.
        /// </summary>
        private object _getValueAssemblyName(string s)
        {
            object value = null;
            switch (_target)
            {
                case SearchTarget.Packaging:
                    value = PackageFindResults_Factory.FindByAssNam(CurrentCompany.ID, s, '!');
                    break;
                case SearchTarget.Shipping:
                    value = ShipmentFindResults_Factory.FindByAssNam(CurrentCompany.ID, s, '!');
                    break;
            }

            return value;
        }
        private object _getValuePartName(string s)
        {
            object value = null;
            switch (_target)
            {
                case SearchTarget.Packaging:
                    value = PackageFindResults_Factory.FindByPceNam(CurrentCompany.ID, s, '!');
                    break;
                case SearchTarget.Shipping:
                    value = ShipmentFindResults_Factory.FindByPceNam(CurrentCompany.ID, s, '!');
                    break;
            }

            return value;
        }
        private object _getValuePackage(string s)
        {
            object value = null;
            switch (_target)
            {
                case SearchTarget.Packaging:
                    value = PackageFindResults_Factory.FindPkg(CurrentCompany.ID, s, '!');
                    break;
                case SearchTarget.Shipping:
                    value = ShipmentFindResults_Factory.FindPkg(CurrentCompany.ID, s, '!');
                    break;
            }

            return value;
        }
        /// <summary>
        /// The packaging target has no shipment search, so it returns null and the grid stays
        /// empty.
        /// </summary>
        private object _getValueShipment(string s)
        {
            object value = null;
            switch (_target)
            {
                case SearchTarget.Packaging:
                    break;
                case SearchTarget.Shipping:
                    value = ShipmentFindResults_Factory.FindShp(CurrentCompany.ID, s, '!');
                    break;
            }

            return value;
        }
        #region Handling Events
        
        private void _dgvResults_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            _selectResult();
        }
        /// <summary>
        /// Ignores events from a box being unchecked, so only a box that becomes checked changes
        /// the mode. It clears the rows, sets the mode and length limit, and rebuilds the columns
        /// for the target.
        /// </summary>
        private void _checkBoxChanged(object sender, CheckBoxChangeEventArgs e)
        {
            if (((CheckBoxItem) sender).Checked == false)
            {
                return;
            }

            Form.dgvResults.Rows.Clear();

            if (ReferenceEquals(sender, Form.chkAssembly))
            {
                _mode = FindByMode.ByAssemblyName;
                // Assembly and part names are limited to 15 characters.
                Form.tbSearchPattern.MaxLength = 15;
                if (_target == SearchTarget.Packaging)
                {
                    BuildShippingSearchColumns.PackageComponents(Form.dgvResults, _packageTypeTable, true);
                }
                else
                {
                    BuildShippingSearchColumns.ShipmentComponents(Form.dgvResults, true);
                }
            }
            else if (ReferenceEquals(sender, Form.chkPart))
            {
                Form.tbSearchPattern.MaxLength = 15;
                _mode = FindByMode.ByPartName;
                if (_target == SearchTarget.Packaging)
                {
                    BuildShippingSearchColumns.PackageComponents(Form.dgvResults, _packageTypeTable, true);
                }
                else
                {
                    BuildShippingSearchColumns.ShipmentComponents(Form.dgvResults, true);
                }
            }
            else if (ReferenceEquals(sender, Form.chkPackage))
            {
                // Package searches are capped at the package-number length from Package_Table.
                Form.tbSearchPattern.MaxLength = Package_Table.PKG_NUM_LENGTH;
                _mode = FindByMode.ByPackage;
                if (_target == SearchTarget.Packaging)
                {
                    // The packaging target uses the package layout for both package and shipment
                    // modes.
                    BuildShippingSearchColumns.Packages(Form.dgvResults, _packageTypeTable, false);
                }
                else
                {
                    BuildShippingSearchColumns.Shipments(Form.dgvResults, true);
                }
            }
            else if (ReferenceEquals(sender, Form.chkShipment))
            {
                Form.tbSearchPattern.MaxLength = Shipment_Table.SHP_NAM_LENGTH;
                _mode = FindByMode.ByShipment;
                if (_target == SearchTarget.Packaging)
                {
                    BuildShippingSearchColumns.Packages(Form.dgvResults, _packageTypeTable, false);
                }
                else
                {
                    BuildShippingSearchColumns.Shipments(Form.dgvResults, false);
                }
            }
            Form.tbSearchPattern.Focus();
            // Repeats the current search under the new mode only if the text has more than one
            // character. For example, "A" is not searched again, but "AB" is.
            if (!string.IsNullOrWhiteSpace(Form.tbSearchPattern.Text) && Form.tbSearchPattern.Text.Length > 1)
            {
                _search();
            }
        }
        private void _btnClose_Click(object sender, EventArgs e)
        {
            Form.Close();
        }
        private void _formShown(object sender, EventArgs e)
        {
            Form.ActiveControl = Form.tbSearchPattern.TextBox;
            Form.tbSearchPattern.TextBox.Focus();
        }
        private void _formClosed(object sender, FormClosedEventArgs e)
        {
            OnFormClosed(sender, e);
        }
        /// <summary>
        /// Escape acts like the Close button. Return picks the current row, but only when the grid
        /// itself does not have focus.
        /// </summary>
        private void _formKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                _btnClose_Click(Form.btnClose, new EventArgs());
            }
            else if (e.KeyData == Keys.Return)
            {
                if (!Form.dgvResults.Focused)
                {
                    _selectResult();
                }
            }
        }
        /// <summary>
        /// The Down arrow moves focus from the search box into the results.
        /// </summary>
        private void _tbSearchPattern_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                Form.dgvResults.Focus();
            }
        }
        private void _tbSearchPattern_KeyPress(object sender, KeyPressEventArgs e)
        {
            var textBox = (TextBoxItem)sender;
            // Enter with non-empty text starts a search; _search itself still rejects text that is
            // only whitespace.
            if (e.KeyChar == '\r')
            {
                if (!string.IsNullOrEmpty(textBox.Text))
                {
                    _search();
                }
            }
        }
        /// <summary>
        /// Any edit to the pattern unbinds the old results, so they are not shown against text they
        /// no longer match.
        /// </summary>
        private void _tbSearchPattern_TextChanged(object sender, EventArgs e)
        {
            Form.bsResults.DataSource = null;
        }
        /// <summary>
        /// Opening the popup is refused while no row is selected.
        /// </summary>
        private void _cmbFind_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            e.Cancel = Form.dgvResults.SelectedRow.Count == 0;
        }
        private void _btnGoto_Click(object sender, EventArgs e)
        {
            _selectResult();
        }
        /// <summary>
        /// Needs both a selected row and a current row, and reads the current row's bound item as a
        /// Row. Nothing happens if that item is not a Row or if no callback is set.
        /// </summary>
        private void _selectResult()
        {
            if (Form.dgvResults.SelectedRow.Count == 0)
            {
                return;
            }

            if (Form.dgvResults.CurrentRow == null)
            {
                return;
            }

            var result = new PackagingSearchResultArgs();

            var row = Form.dgvResults.CurrentRow.DataBoundItem as Row;
            if (row != null)
            {
                if (_selectResultAction != null)
                {
                    // Each id column is copied only if the row has it, converted with ToInt32;
                    // missing ones keep their default in the result, because package and shipment
                    // layouts hold different columns.
                    if (row.ContainProperty("COM_ID"))
                    {
                        result.COM_ID = row["COM_ID"].ToInt32();
                    }
                    if (row.ContainProperty("DWG_ID"))
                    {
                        result.DWG_ID = row["DWG_ID"].ToInt32();
                    }
                    if (row.ContainProperty("ASS_ID"))
                    {
                        result.ASS_ID = row["ASS_ID"].ToInt32();
                    }
                    if (row.ContainProperty("PCE_ID"))
                    {
                        result.PCE_ID = row["PCE_ID"].ToInt32();
                    }
                    if (row.ContainProperty("PKG_ID"))
                    {
                        result.PKG_ID = row["PKG_ID"].ToInt32();
                    }
                    if (row.ContainProperty("SHP_ID"))
                    {
                        result.SHP_ID = row["SHP_ID"].ToInt32();
                    }
                    if (row.ContainProperty("CAR_ID"))
                    {
                        result.CAR_ID = row["CAR_ID"].ToInt32();
                    }
                    if (row.ContainProperty("LMF_ID"))
                    {
                        result.LMF_ID = row["LMF_ID"].ToInt32();
                    }
                    _selectResultAction(result);
                    // The form is hidden, not closed, after the callback runs, so the same manager
                    // and form can be shown again.
                    Form.Hide();
                }
            }
        }
        #endregion Handling Events
        #endregion Private Handling

        #region Private Types

        /// <summary>
        /// Zero is ByAssemblyName, so a _mode that was never set searches by assembly name.
        /// </summary>
        private enum FindByMode
        {
            ByAssemblyName = 0,
            ByPartName = 1,
            ByPackage = 2,
            ByShipment = 3,
        }
        #endregion Private Types
    }
}
