/*
 * Drives a modal search dialog for transmittal actions. Typing a pattern in tbFind and pressing
 * Return, or clicking Find, parses the text into _searchPattern and starts an asynchronous grid
 * load. That load queries Assembly or Part entries depending on the selected tab. The Find, OK and
 * Cancel buttons are disabled from the start of the load until it completes. OK, a double-click on
 * a grid cell or Enter in the grid stores the current row in SelectedTransmittalActionRow and
 * closes the dialog with OK, while Escape or Cancel closes it with Cancel. _searchPattern is
 * written only by Find and read by the load handler, so a load must always be started through
 * Find.
 */
using System;
using System.Windows.Forms;

using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Plm.TransmittalAction;
using Jalvavel.Forms.Plm.Blueprint;
using MessageBox = ElnoRa.MessageBox;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Plm.Blueprint
{
    /// <summary>
    /// Editeur d'enregistrement : pattern "Form-ControlManager"
    /// </summary>
    public sealed class FormFindBluePrintManager : FormBaseDialogManager<FormFindBluePrint>
    {
        /// <summary>
        /// Shared between Find, which sets it just before starting the load, and
        /// DgvData_LoadingDataAuto, which passes it to the factory query.
        /// </summary>
        private SearchPattern _searchPattern;
        #region Properties

        private TransmittalAction_Row _selectedTransmittalActionRow;
        /// <summary>
        /// Set only by the OK handler. It keeps its previous value when OK is pressed with no
        /// current row, or with a current row not bound to a TransmittalAction_Row, so callers
        /// should check it for null as well as checking DialogResult.
        /// </summary>
        public TransmittalAction_Row SelectedTransmittalActionRow
        {
            get { return _selectedTransmittalActionRow; }
            private set { _selectedTransmittalActionRow = value; }
        }

        #endregion

        #region Constructors

        public FormFindBluePrintManager()
            : base()
        {
            // Grid columns are defined once, through the shared column helper of the transmittal
            // management manager, before any data can be loaded.
            FormTransmittalManagementManager.AddTransmittalDetailColumns(this.Form.dgvData, true, true);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Every subscription made here has a matching removal in UnhandleEvents, and the two lists
        /// must be kept in step.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.dgvData.LoadingDataAuto += new LoadingDataAutoEventHandler(DgvData_LoadingDataAuto);
            this.Form.dgvData.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(DgvData_LoadDataAutoCompleted);
            this.Form.btnCancel.Click += new EventHandler(BtnCancel_Click);
            this.Form.dgvData.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(DgvData_DataGridViewKeyPressEnter);
            this.Form.KeyDown += new KeyEventHandler(FormFindBluePrintManager_KeyDown);
            this.Form.btnFind.Click += new EventHandler(BtFind_Click);
            this.Form.btnOk.Click += new EventHandler(BtnOk_Click);
            this.Form.dgvData.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(DgvData_BeginLoadDataAuto);
            this.Form.dgvData.CellDoubleClick += dgvData_CellDoubleClick;


        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Removing a handler with a fresh delegate works because delegate removal matches on
            // target and method, not on the instance.
            this.Form.dgvData.BeginLoadDataAuto -= new BeginLoadDataAutoEventHandler(DgvData_BeginLoadDataAuto);
            this.Form.btnOk.Click -= new EventHandler(BtnOk_Click);
            this.Form.btnFind.Click -= new EventHandler(BtFind_Click);
            this.Form.btnCancel.Click -= new EventHandler(BtnCancel_Click);
            this.Form.dgvData.CellDoubleClick -= new System.Windows.Forms.DataGridViewCellEventHandler(dgvData_CellDoubleClick);
            this.Form.KeyDown -= new KeyEventHandler(FormFindBluePrintManager_KeyDown);
            this.Form.dgvData.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(DgvData_LoadDataAutoCompleted);
            this.Form.dgvData.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(DgvData_DataGridViewKeyPressEnter);
            this.Form.dgvData.LoadingDataAuto -= new LoadingDataAutoEventHandler(DgvData_LoadingDataAuto);

        }

        protected override void Trad()
        {
            base.Trad();
            // Trad.
            this.Form.Text = ValvoNia.Base.Traduction.TradWord(this.Form.Text);
        }

        /// <summary>
        /// Return starts a search only while the search box has focus, so Return inside the grid is
        /// left to DgvData_DataGridViewKeyPressEnter, which selects a row instead.
        /// </summary>
        private void FormFindBluePrintManager_KeyDown(object sender, KeyEventArgs e)
        {
            // Test.
            if (e.KeyCode == Keys.Escape)
                // on fait comme le click sur le boutun annuler.
                this.Form.btnCancel.RaiseClick();
            else
                if (e.KeyCode == Keys.Return)
            {	
                if (this.Form.tbFind.Focused)
                    try
                    {
                        // Errors from parsing the pattern or starting the load are shown to the
                        // user rather than escaping the key handler.
                        Find();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex);
                    }
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnOk);
            // The dialog result is set to OK even when no row was captured.
            try
            {
                // Valoriser SelectedTransmittalActionRow.
                if (this.Form.dgvData.CurrentRow != null)
                    if (this.Form.dgvData.CurrentRow.DataBoundItem is TransmittalAction_Row)
                        SelectedTransmittalActionRow = (TransmittalAction_Row) this.Form.dgvData.CurrentRow.DataBoundItem;
                // Valoriser le résultat.
                this.Form.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnCancel);
            try
            {
                // Valoriser le résultat.
                this.Form.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        private void BtFind_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnFind);

            try
            {
                Find();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
        /// <summary>
        /// Locks all three buttons so that no second search, selection or close can start while the
        /// asynchronous load runs; DgvData_LoadDataAutoCompleted unlocks them.
        /// </summary>
        private void DgvData_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // Impossible de cliquer tant que le chargement n'est pas fait.
            this.Form.btnFind.Enabled = false;
            this.Form.btnOk.Enabled = false;
            this.Form.btnCancel.Enabled = false;
        }

        /// <summary>
        /// Runs as part of the asynchronous load and supplies the grid's data source: the assembly
        /// tab maps to Assembly, the part tab maps to Part, and any other tab throws
        /// InvalidOperationException.
        /// </summary>
        private void DgvData_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            TransmittalEntityType? transmittalEntityType = null;
            if (this.Form.tabStrip1.SelectedTab == this.Form.tiAssembly)
                transmittalEntityType = TransmittalEntityType.Assembly;
            else if (this.Form.tabStrip1.SelectedTab == this.Form.tiPart)
                transmittalEntityType = TransmittalEntityType.Part;
           // For example, with the part tab selected this calls
           // GetBySearchPatternWithInfo(_searchPattern, TransmittalEntityType.Part).
           if (transmittalEntityType.HasValue)
                e.DataSource = TransmittalAction_Factory.GetBySearchPatternWithInfo(_searchPattern, transmittalEntityType.Value);
            else
                throw new InvalidOperationException();
         }

        /// <summary>
        /// Restores the buttons locked in DgvData_BeginLoadDataAuto.
        /// </summary>
        private void DgvData_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
           this.Form.btnFind.Enabled = true;
           this.Form.btnOk.Enabled = true;
           this.Form.btnCancel.Enabled = true;
  
        }

        /// <summary>
        /// Routes the double-click through the OK button so that row capture and the dialog result
        /// stay in BtnOk_Click alone.
        /// </summary>
        private void dgvData_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                // sélectionner une ligne revient à cliquer sur le bouton Select.
                this.Form.btnOk.RaiseClick();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Enter in the grid takes the same path as a double-click, through the OK button's click
        /// logic.
        /// </summary>
        private void DgvData_DataGridViewKeyPressEnter(object sender, EventArgs e)
        {
            try
            {
                // sélectionner une ligne revient à cliquer sur le bouton Select.
                this.Form.btnOk.RaiseClick();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
        #endregion

        #region Private Method
        private void Find()
        {
            // The stored pattern is replaced even when parsing yields null; in that case no load
            // starts and the grid keeps its previous rows.
            _searchPattern = SearchPattern.FromString(this.Form.tbFind.Text);
            if (_searchPattern != null)
                // Charger en asynchrone.
                this.Form.dgvData.LoadDataAuto();
        }

        #endregion
    }
}
