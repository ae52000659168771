/*
 * Runs a stock-import dialog in which the user ticks one of four stock kinds, may pick a project,
 * and then confirms or cancels. Initialize fills both project pickers with the same query built
 * from the nesting id and preselects the first project when one exists. The shared check-box
 * handler keeps selectedStockType in step with the boxes. OK closes the dialog only when the
 * chosen project kind has a positive project key. The debug button, made visible when
 * CurrentUser.IsUserSelbeRel is true, loads an XML file's text, which XmlDebug then exposes.
 */
namespace Jalvavel.Interfaces.Dalsanix.StockImport
{
    using NormeLin.Plm.Nesting;
    using Forms;
    using Processes.Plm;
    using Service.XmlClass.Request;
    using System;
    using System.Windows.Forms;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base;

    public sealed class FormImportManager : FormBaseDialogManager<FormImport>
    {
        #region Properties
        public StockType SelectedStockType => this.selectedStockType;
        public string XmlDebug => this.xmlDebug;
        /// <summary>
        /// Reads the text of the picker that matches the selected stock type; free and purchase
        /// stock use no project, so they yield null.
        /// </summary>
        public string SelectedProjectName
        {
            get
            {
                switch (this.SelectedStockType)
                {
                    case StockType.ProjectPurchaseStock:
                        return this.Form.dbstbProjectPurchaseStock.Text;
                    case StockType.ProjectStock:
                        return this.Form.dbstbProjectStock.Text;
                    default:
                        return null;
                }
            }
        }
        #endregion

        /// <summary>
        /// import is required because BtnOptionsClick calls it, and nesId drives the project query
        /// and preselection in Initialize.
        /// </summary>
        public FormImportManager (Import import, int nesId)
        {
            if (import == null) { throw new ArgumentNullException (nameof (import)); }
            this.import = import;
            this.nesId = nesId;
            if (CurrentUser.IsUserSelbeRel) { this.Form.btnDebug.Visible = true; }
            SetTradControlException(this.Form.btnDebug);
        }

        #region Methods

        /// <summary>
        /// Each subscription here has a matching removal in UnhandleEvents, and all four stock
        /// check boxes share one handler.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.chbFreeStock.CheckedChanged += this.ChbStockCheckedChanged;
            this.Form.btnCancel.Click += this.BtnCancelClick;
            this.Form.KeyDown += this.FormKeyDown;
            this.Form.btnOptions.Click += this.BtnOptionsClick;
            this.Form.chbProjectStock.CheckedChanged += this.ChbStockCheckedChanged;
            this.Form.btnDebug.Click += this.BtnDebugClick;
            this.Form.btnOk.Click += this.BtnOkClick;
            this.Form.chbPurchaseStock.CheckedChanged += this.ChbStockCheckedChanged;
            this.Form.chbProjectPurchaseStock.CheckedChanged += this.ChbStockCheckedChanged;
        }

        private void BtnDebugClick (object sender, EventArgs e)
        {
            // The using block disposes the dialog, and the file is read only on OK, so cancelling
            // keeps the previously loaded text.
            using (OpenFileDialog ofd = new OpenFileDialog ())
            {
                ofd.Title = "Choisir le fichier contenant le XML";
                ofd.Filter = "Fichier XML (*.xml)|*.xml";
                ofd.InitialDirectory = "";
                ofd.CheckFileExists = true;
                if (ofd.ShowDialog () == DialogResult.OK)
                {
                    this.xmlDebug = System.IO.File.ReadAllText (ofd.FileName);
                }
            }
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.chbFreeStock.CheckedChanged -= this.ChbStockCheckedChanged;
            this.Form.btnCancel.Click -= this.BtnCancelClick;
            this.Form.KeyDown -= this.FormKeyDown;
            this.Form.btnOptions.Click -= this.BtnOptionsClick;
            this.Form.chbProjectStock.CheckedChanged -= this.ChbStockCheckedChanged;
            this.Form.btnDebug.Click -= this.BtnDebugClick;
            this.Form.btnOk.Click -= this.BtnOkClick;
            this.Form.chbPurchaseStock.CheckedChanged -= this.ChbStockCheckedChanged;
            this.Form.chbProjectPurchaseStock.CheckedChanged -= this.ChbStockCheckedChanged;
        }

        /// <summary>
        /// Both pickers get the same query, so either project stock kind offers the projects of
        /// this nesting; a first-project id of zero or less leaves both pickers without a
        /// preselection.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            string req = Nesting_Factory.QueryGetAllProjectForNesting (this.nesId);
            this.Form.dbstbProjectPurchaseStock.Requete = req;
            this.Form.dbstbProjectStock.Requete = req;
            int projId = Nesting_Factory.GetFirstProjectForNesting (this.nesId);
            if (projId > 0)
            {
                this.Form.dbstbProjectPurchaseStock.ValeurCleInt = projId;
                this.Form.dbstbProjectStock.ValeurCleInt = projId;
            }
        }

        private void FormKeyDown (object sender, KeyEventArgs e)
        {
            // Keys.Escape is matched exactly, so the key with any modifier does not cancel.
            if (e.KeyData == Keys.Escape)
            {
                // Routing Escape through the button reuses BtnCancelClick, so a disabled Cancel
                // button also blocks Escape.
                this.Form.btnCancel.RaiseClick ();
            }
        }

        private void BtnCancelClick (object sender, EventArgs e)
        {
            // The Enabled check matters because RaiseClick can fire the handler even while the
            // button is disabled.
            if (this.Form.btnCancel.Enabled)
            {
                this.Form.DialogResult = DialogResult.Cancel;
            }
        }

        private void BtnOptionsClick (object sender, EventArgs e)
        {
            this.import.ShowDialogOptions ();
        }

        private void BtnOkClick (object sender, EventArgs e)
        {
            // Control validation runs first; for the project kinds, a key that converts to zero or
            // less, such as the -1 fallback for a missing key, returns without setting
            // DialogResult, so the dialog stays open.
            if (this.Form.btnOk.Enabled && this.Form.Validate ())
            {
                switch (this.SelectedStockType)
                {
                    case StockType.ProjectPurchaseStock:
                        if (this.Form.dbstbProjectPurchaseStock.ValeurCleInt.ToInt32 (-1) <= 0) { return; }
                        break;
                    case StockType.ProjectStock:
                        if (this.Form.dbstbProjectStock.ValeurCleInt.ToInt32 (-1) <= 0) { return; }
                        break;
                    default: break;
                }
                this.Form.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Picker enabling follows its box on every change, whether checked or unchecked. Only a
        /// box becoming checked updates the selection, and unchecking leaves the last type in
        /// place. The tests run in a fixed order (free, project purchase, project, purchase), so if
        /// two boxes are checked the earlier one wins. The throw is reached only when the sender is
        /// checked but none of the four boxes is.
        /// </summary>
        private void ChbStockCheckedChanged (object sender, EventArgs e)
        {
            this.Form.dbstbProjectPurchaseStock.Enabled = this.Form.chbProjectPurchaseStock.Checked;
            this.Form.dbstbProjectStock.Enabled = this.Form.chbProjectStock.Checked;
            if (((DevComponents.DotNetBar.Controls.CheckBoxX)sender).Checked)
            {
                if (this.Form.chbFreeStock.Checked)
                {
                    this.selectedStockType = StockType.FreeStock;
                    return;
                }
                if (this.Form.chbProjectPurchaseStock.Checked)
                {
                    this.selectedStockType = StockType.ProjectPurchaseStock;
                    return;
                }
                if (this.Form.chbProjectStock.Checked)
                {
                    this.selectedStockType = StockType.ProjectStock;
                    return;
                }
                if (this.Form.chbPurchaseStock.Checked)
                {
                    this.selectedStockType = StockType.PurchaseStock;
                    return;
                }
                throw new InvalidOperationException ();
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Holds the enum's zero value until a stock box becomes checked.
        /// </summary>
        private StockType selectedStockType;
        private readonly Import import;
        /// <summary>
        /// The constructor always overwrites this -1.
        /// </summary>
        private int nesId = -1;
        /// <summary>
        /// Stays empty until a debug file is loaded.
        /// </summary>
        private string xmlDebug = "";
        #endregion
    }
}
