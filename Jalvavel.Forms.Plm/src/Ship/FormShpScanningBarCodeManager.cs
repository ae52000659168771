/*
 * Runs a shipping barcode-scanning dialog. A ShippingBarCodeInputManager, built for either a
 * package or a shipment, reads the codes, and this manager only wires the form to it. Keystrokes
 * on the form go to the input manager, which raises begin, end, message, escape and add-row
 * events. This manager disables and re-enables the controls around each code, shows messages, and
 * passes add-row requests on to its own AddDetRows subscribers. Each public constructor first
 * chains to the private one, which prepares the form and resolves the project table before the
 * input manager is built and the detail grid is bound.
 */
using ElnoRa;
using NormeLin.Base.Project;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.PackageView;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentComponentView;
using NormeLin.Plm.Ship.ShipmentDet;
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Ship
{
    public class FormShpScanningBarCodeManager : FormManager<FormShpScanningBarCode>
    {
        /// <summary>
        /// Passed to the input manager and the column builders; when the caller passes null, it is
        /// loaded for the current company.
        /// </summary>
        Project_Table projectTable;
        private ShippingBarCodeInputManager shippingBarCodeInputManager;

        /// <summary>
        /// Backing delegate for AddDetRows; AddDetFromPackRow invokes it, and it stays null while
        /// nobody subscribes.
        /// </summary>
        private ShippingBarCodeInputManager.AddDetRowEventHanler AddDetRowEvent;
        public event ShippingBarCodeInputManager.AddDetRowEventHanler AddDetRows
        {
            add
            {
                // Lock-free add: take a snapshot, combine it with the new handler, and write it
                // back only if the field still equals the snapshot. If another thread changed the
                // field in between, CompareExchange returns the newer value and the loop retries
                // with it, so no concurrent subscription is lost.
                ShippingBarCodeInputManager.AddDetRowEventHanler eventHandler = null;
                ShippingBarCodeInputManager.AddDetRowEventHanler eventHandlerNext = AddDetRowEvent;
                do
                {
                    eventHandler = eventHandlerNext;
                    eventHandlerNext = System.Threading.Interlocked.CompareExchange(ref AddDetRowEvent, (ShippingBarCodeInputManager.AddDetRowEventHanler)System.Delegate.Combine(eventHandler, value), eventHandler);
                }
                while (eventHandler != eventHandlerNext);
            }
            remove
            {
                // Same retry loop for removal; Delegate.Remove returns null when the last handler
                // is removed, after which AddDetFromPackRow returns false.
                ShippingBarCodeInputManager.AddDetRowEventHanler eventHandler = null;
                ShippingBarCodeInputManager.AddDetRowEventHanler eventHandlerNext = AddDetRowEvent;
                do
                {
                    eventHandler = eventHandlerNext;
                    eventHandlerNext = System.Threading.Interlocked.CompareExchange(ref AddDetRowEvent, (ShippingBarCodeInputManager.AddDetRowEventHanler)System.Delegate.Remove(eventHandler, value), eventHandler);
                }
                while (eventHandler != eventHandlerNext);
            }

        }

        /// <summary>
        /// KeyPreview lets the form see keystrokes before the focused control, which the input
        /// manager's Form.KeyDown and Form.KeyPress handlers rely on. Upper casing makes typed
        /// codes uppercase before they are processed.
        /// </summary>
        private FormShpScanningBarCodeManager(Project_Table projectTable)
        {
            Form.KeyPreview = true;
            Form.tbxBarCode.CharacterCasing = CharacterCasing.Upper;
            // LoadScanning only touches the text box, so it can run before projectTable is
            // assigned.
            LoadScanning();
            this.projectTable = projectTable;
            if (this.projectTable == null)
                this.projectTable = GetProjectTable();
        }

        /// <summary>
        /// Package mode: the input manager gets the package row and its detail table, then the grid
        /// is bound to PackageDetTable.
        /// </summary>
        public FormShpScanningBarCodeManager(Project_Table projectTable, Package_Row currentPackage, PackageDet_Table packageDetTable, PackageComponentView_Table packageMefPartsTable = null) : this(projectTable)
        {
            this.shippingBarCodeInputManager = new ShippingBarCodeInputManager(this.projectTable, currentPackage, packageDetTable, packageMefPartsTable);
            LoadOfflineScanningMode();
        }

        /// <summary>
        /// Shipment mode: the input manager gets the shipment, its detail, assembly, part and
        /// package tables, then the grid is bound to ShipmentDetTable.
        /// </summary>
        public FormShpScanningBarCodeManager(Project_Table projectTable, Shipment_Row currentShipment, ShipmentDet_Table shipmentDetTable, ShipmentComponentView_Table shipmentAssembliesTable, ShipmentComponentView_Table shipmentPartsTable, PackageView_Table packageViewTable, ShipmentComponentView_Table shipmentMefPartsTable = null) : this(projectTable)
        {
            this.shippingBarCodeInputManager = new ShippingBarCodeInputManager(this.projectTable, currentShipment, shipmentDetTable, shipmentAssembliesTable, shipmentPartsTable, packageViewTable, shipmentMefPartsTable);
            LoadOfflineScanningMode();
        }

        #region load datas
        /// <summary>
        /// Binds the detail binding source and builds the composition columns for the input
        /// manager's mode; any mode other than Shipment or Package returns without binding
        /// anything.
        /// </summary>
        private void LoadOfflineScanningMode()
        {
            ShippingScanningMode shippingScanningMode = this.shippingBarCodeInputManager.ScanningMode;
            switch (shippingScanningMode)
            {
                case ShippingScanningMode.Shipment:
                case ShippingScanningMode.Package:
                    break;
                default:
                    return;
            }
            if (shippingScanningMode == ShippingScanningMode.Shipment)
            {
                Form.bsDetTable.DataSource = shippingBarCodeInputManager.ShipmentDetTable;
                BuildPackageColumns.ShipmentComposition(Form.dgvComposition, projectTable);
            }
            else
            {
                Form.bsDetTable.DataSource = shippingBarCodeInputManager.PackageDetTable;
                BuildPackageColumns.PackageComposition(Form.dgvComposition, true, projectTable);
            }
        }

        /// <summary>
        /// This is called with false while a code is being processed, which disables the OK, Cancel
        /// and toggle buttons and the text box. With true, the text box is enabled only when manual
        /// entry is on.
        /// </summary>
        private void SetCtrlsStatus(bool readOnlyMode)
        {
            //buttons
            Form.btnBarCodeInput.Enabled = readOnlyMode;
            Form.btnOk.Enabled = readOnlyMode;
            Form.btnCancel.Enabled = readOnlyMode;

            //label and textbox bar code			
            Form.tbxBarCode.Enabled = readOnlyMode && IsBarCodeInputChecked();
        }

        private bool IsBarCodeInputChecked()
        {
            return Form.btnBarCodeInput.Checked;
        }

        /// <summary>
        /// Loads the projects for CurrentCompany.ID; used only when the constructor received a null
        /// table.
        /// </summary>
        private Project_Table GetProjectTable()
        {
            return Project_Factory.GetProjectWithoutStandardWithPri(CurrentCompany.ID);
        }
        #endregion

        /// <summary>
        /// Clears the text box and switches all four of its input properties together from the
        /// toggle button's state. It runs at construction and on every toggle click.
        /// </summary>
        private void LoadScanning()
        {
            Form.tbxBarCode.Text = string.Empty;
            if (IsBarCodeInputChecked())
            {
                Form.tbxBarCode.Enabled = true;
                Form.tbxBarCode.ReadOnly = false;
                Form.tbxBarCode.TabStop = true;
                Form.tbxBarCode.Cursor = Cursors.IBeam;
            }
            else
            {
                Form.tbxBarCode.ReadOnly = true;
                Form.tbxBarCode.Cursor = Cursors.Arrow;
                Form.tbxBarCode.Enabled = false;
                Form.tbxBarCode.TabStop = false;
            }
        }

        #region handle/unhandle events
        /// <summary>
        /// Form.KeyDown ends up with two handlers: form_KeyDown for Escape and the input manager's
        /// own KeyDownEventHandler.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.KeyDown += new KeyEventHandler(this.form_KeyDown);
            Form.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            Form.tbxBarCode.KeyDown += new KeyEventHandler(this.tbxBarCode_KeyDown);
            Form.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            Form.btnBarCodeInput.Click += new System.EventHandler(this.btnBarCodeInput_Click);

            // Every subscription made here is removed in UnhandleEvents; the two lists must stay
            // in step, or a handler stays attached after unhandling.
            if (shippingBarCodeInputManager != null)
            {
                Form.KeyDown += this.shippingBarCodeInputManager.KeyDownEventHandler;
                Form.KeyPress += this.shippingBarCodeInputManager.KeyPressEventHandler;
                shippingBarCodeInputManager.BeginProcessBarCode += new ShippingBarCodeInputManager.ProcessBarCodeEventHandler(ShippingBarCodeInputManager_BeginProcessBarCode);
                shippingBarCodeInputManager.EndProcessBarCode += new ShippingBarCodeInputManager.ProcessBarCodeEventHandler(ShippingBarCodeInputManager_EndProcessBarCode);
                shippingBarCodeInputManager.ScanningMessage += new ShippingBarCodeInputManager.ScanningMessageEventHandler(ShippingBarCodeInputManager_ScanningMessage);
                shippingBarCodeInputManager.AddDetRows += new ShippingBarCodeInputManager.AddDetRowEventHanler(this.AddDetFromPackRow);
                shippingBarCodeInputManager.EscapePressed += new EventHandler(this.ShippingBarCodeInputManager_EscapePressed);
                // Only the detail table that exists for the current mode is watched, so the grid
                // follows newly added rows.
                if (shippingBarCodeInputManager.PackageDetTable != null)
                    shippingBarCodeInputManager.PackageDetTable.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.Dets_ListChanged);
                if (shippingBarCodeInputManager.ShipmentDetTable != null)
                    shippingBarCodeInputManager.ShipmentDetTable.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.Dets_ListChanged);
            }
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removing with a new delegate instance works because delegates compare equal when
            // target and method match.
            Form.KeyDown -= new KeyEventHandler(this.form_KeyDown);
            Form.btnCancel.Click -= new System.EventHandler(this.btnCancel_Click);
            Form.btnBarCodeInput.Click -= new System.EventHandler(this.btnBarCodeInput_Click);
            Form.tbxBarCode.KeyDown -= new KeyEventHandler(this.tbxBarCode_KeyDown);
            Form.btnOk.Click -= new System.EventHandler(this.btnOk_Click);

            if (shippingBarCodeInputManager != null)
            {
                Form.KeyDown -= this.shippingBarCodeInputManager.KeyDownEventHandler;
                Form.KeyPress -= this.shippingBarCodeInputManager.KeyPressEventHandler;
                shippingBarCodeInputManager.BeginProcessBarCode -= new ShippingBarCodeInputManager.ProcessBarCodeEventHandler(ShippingBarCodeInputManager_BeginProcessBarCode);
                shippingBarCodeInputManager.EndProcessBarCode -= new ShippingBarCodeInputManager.ProcessBarCodeEventHandler(ShippingBarCodeInputManager_EndProcessBarCode);
                shippingBarCodeInputManager.ScanningMessage -= new ShippingBarCodeInputManager.ScanningMessageEventHandler(ShippingBarCodeInputManager_ScanningMessage);
                shippingBarCodeInputManager.AddDetRows -= new ShippingBarCodeInputManager.AddDetRowEventHanler(this.AddDetFromPackRow);
                shippingBarCodeInputManager.EscapePressed -= new EventHandler(this.ShippingBarCodeInputManager_EscapePressed);
                if (shippingBarCodeInputManager.PackageDetTable != null)
                    shippingBarCodeInputManager.PackageDetTable.ListChanged -= new System.ComponentModel.ListChangedEventHandler(this.Dets_ListChanged);
                if (shippingBarCodeInputManager.ShipmentDetTable != null)
                    shippingBarCodeInputManager.ShipmentDetTable.ListChanged -= new System.ComponentModel.ListChangedEventHandler(this.Dets_ListChanged);
            }
        }
        #endregion

        public override void Load()
        {
            base.Load();
        }

        protected override void Trad()
        {
            base.Trad();
            Form.Text = Traduction.TradWord(Form.Text);
        }

        #region events
        /// <summary>
        /// Setting DialogResult on a modal form closes it with that result.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }
        void btnOk_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// LoadScanning runs first so the text box is enabled before focus moves into it. The input
        /// manager is suspended while manual entry is on and resumed when it is turned off. This
        /// handler assumes the input manager is not null.
        /// </summary>
        void btnBarCodeInput_Click(object sender, EventArgs e)
        {
            this.LoadScanning();
            if (IsBarCodeInputChecked())
            {
                shippingBarCodeInputManager.Suspend();
                Form.tbxBarCode.Select();
                Form.tbxBarCode.Focus();
            }
            else
            {
                shippingBarCodeInputManager.Resume();
            }
        }

        /// <summary>
        /// When a detail row is added, the binding source moves to the new row so the grid shows
        /// it; a NewIndex of -1 is ignored.
        /// </summary>
        void Dets_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded)
            {
                if (e.NewIndex != -1)
                {
                    this.Form.bsDetTable.Position = e.NewIndex;
                }
            }
        }

        /// <summary>
        /// Escape cancels only while btnCancel is enabled. SetCtrlsStatus(false) disables it while
        /// a code is processed, so Escape does nothing then.
        /// </summary>
        void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                //close dialog
                if (this.Form.btnCancel.Enabled)
                    this.Form.btnCancel.RaiseClick();
            }
        }

        /// <summary>
        /// Forwards the input manager's add-row request to this manager's subscribers. It returns
        /// false with no subscriber; with several, a multicast call returns the last handler's
        /// result.
        /// </summary>
        bool AddDetFromPackRow(IDetRow[] packRows, int quantity = 1)
        {
            return AddDetRowEvent != null && AddDetRowEvent(packRows, quantity);
        }

        /// <summary>
        /// Closes the dialog when the input manager reports Escape.
        /// </summary>
        void ShippingBarCodeInputManager_EscapePressed(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Locks the controls and shows the code being processed. Refresh paints it at once instead
        /// of waiting for the message loop.
        /// </summary>
        private void ShippingBarCodeInputManager_BeginProcessBarCode(string textCode)
        {
            SetCtrlsStatus(false);
            Form.tbxBarCode.Text = textCode;
            Form.tbxBarCode.Refresh();
        }

        /// <summary>
        /// Clears the code and unlocks the controls; focus returns to the text box only when manual
        /// entry is on, so the next typed code can follow directly.
        /// </summary>
        private void ShippingBarCodeInputManager_EndProcessBarCode(string textCode)
        {
            Form.tbxBarCode.ResetText();
            SetCtrlsStatus(true);
            if (IsBarCodeInputChecked())
            {
                Form.tbxBarCode.Select();
                Form.tbxBarCode.Focus();
            }
        }

        /// <summary>
        /// Error and Warning pick their icon; any other type shows no image. The message is
        /// translated first and the showed value is then appended untranslated on a new line, e.g.
        /// "Code unknown" with showed "AB12" displays "Code unknown", a line break, then "AB12".
        /// The dialog title is the form's caption.
        /// </summary>
        private void ShippingBarCodeInputManager_ScanningMessage(string message, ShippingScanningMessageType msgType, object showed)
        {
            SP_Message_Image spm = SP_Message_Image.None;
            switch (msgType)
            {
                case ShippingScanningMessageType.Error:
                    spm = SP_Message_Image.Error;
                    break;
                case ShippingScanningMessageType.Warning:
                    spm = SP_Message_Image.Warning;
                    break;
            }
            message = ValvoNia.Base.Traduction.TradWord(message);
            if (showed != null)
            {
                message += string.Format("\r\n{0}", showed);
            }
            ElnoRa.MessageBox.Show(message, Form.Text, spm, MessageBoxButtons.OK);
        }


        /// <summary>
        /// Enter with non-empty text hands the typed, already uppercased code to the input manager;
        /// Enter on an empty box is ignored.
        /// </summary>
        private void tbxBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!string.IsNullOrEmpty(Form.tbxBarCode.Text))
                {
                    shippingBarCodeInputManager.ProcessManualBarCode(Form.tbxBarCode.Text);
                }
            }
        }
        #endregion
    }
}
