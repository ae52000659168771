/*
 * Shows the welds of one assembly in a dialog and reports how the operator left it. Load adds the
 * grid's columns and then binds a WeldingViewTable built from the assembly id and weld table given
 * to the constructor. Moving the current row updates the weld symbol viewer. Function keys, Enter,
 * Escape and scanned barcodes all close the dialog with DialogResult.OK, and some of them also
 * record a key in KeyCodeReturn for the caller. HandleEvents and UnhandleEvents attach and detach
 * the same four handlers, and the scanning and barcode fields carry a scan across KeyPress events.
 */
using System;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin.Plm.AssemblyWeld;
using NormeLin.Plm.WeldingView;
using Jalvavel.Forms;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public sealed class FormAssemblyWeldingPFManager : FormBaseDialogManager<FormAssemblyWeldingPF>
    {

        private AssemblyWeld_Table assemblyWeldTable;

        public FormAssemblyWeldingPFManager(int assId, AssemblyWeld_Table assemblyWeldTable)
        {
            this.assId = assId;
            this.assemblyWeldTable = assemblyWeldTable;
        }

        /// <summary>
        /// Stays Keys.None unless F1 to F5 or a mapped barcode action closed the dialog. F6, Enter,
        /// Escape and the pause or failed actions close without setting it.
        /// </summary>
        public Keys KeyCodeReturn { get; internal set; }

 
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.KeyDown += Form_KeyDown;
            Form.KeyPress += Form_KeyPress;
            Form.bsWeldingViewTable.CurrentItemChanged += this.WeldingViewCurrentItemChanged;
            Form.btnClose.Click += btnCloseClick;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnClose.Click -= btnCloseClick;
            Form.KeyDown -= Form_KeyDown;
            Form.KeyPress -= Form_KeyPress;
            Form.bsWeldingViewTable.CurrentItemChanged -= WeldingViewCurrentItemChanged;
        }

        /// <summary>
        /// Holds -1 only until the constructor stores the real assembly id.
        /// </summary>
        private int assId = -1;
        public override void Load()
        {
            base.Load();
            Extension.InitDataGridView(Form.dgvData);
            // Columns are added before the data source is bound, so they exist when rows arrive.
            DataGridViewColumn detailColumn = SP_DataGridViewColumn.AddImageColumn("details", SP_ImageColumnType.ViewDetails, true);
            Form.dgvData.Columns.Add(detailColumn);
            DataGridViewColumn operationColumn = SP_DataGridViewColumn.AddTextBoxColumn("OpeNum_Operation", String.Empty, true, true, false);
            operationColumn.HeaderText = String.Format("Operation ({0})", ValvoNia.Base.Traduction.TradWord("Op_Name"));
            Form.dgvData.Columns.Add(operationColumn);
            DataGridViewColumn rootValueColumn = SP_DataGridViewColumn.AddTextBoxColumn("AsW_RootedValue", String.Empty, true, true, false);
            rootValueColumn.HeaderText = String.Format("Root Value ({0})", ValvoNia.Base.Traduction.TradWord("Op_Name"));
            Form.dgvData.Columns.Add(rootValueColumn);
            // The finally block puts the arrow cursor back even if building the table throws.
            try
            {
                Form.Cursor = Cursors.WaitCursor;
                Form.bsWeldingViewTable.DataSource = new WeldingViewTable(assId, null, null, assemblyWeldTable, false);
            }
            finally
            {
                Form.Cursor = Cursors.Arrow;
            }
        }

        protected override void Trad()
        {
            base.Trad();
            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }

        private void WeldingViewCurrentItemChanged(object sender, EventArgs e)
        {
            // The cast gives null when the list is empty or the current item is some other row
            // type, and the viewer is then cleared.
            var current = Form.bsWeldingViewTable.Current as PartWeldingViewRow;
            if (current != null)
            {
                Form.weldSymbolViewer.SelectedWeldingRow = current.AssemblyWeldRow;
            }
            else
            {
                Form.weldSymbolViewer.SelectedWeldingRow = null;
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F6)
            {
                Form.btnClose.RaiseClick();
            }
            else if (e.KeyData == Keys.F1 || e.KeyData == Keys.F2 || e.KeyData == Keys.F3 || e.KeyData == Keys.F4)
            {
                Form.btnClose.RaiseClick();
                KeyCodeReturn = e.KeyData;
            }
            else if (e.KeyData == Keys.F5)
            {
                Form.btnClose.RaiseClick();
                KeyCodeReturn = e.KeyData;
            }
            else if (e.KeyData == Keys.Return)
            {
                Form.btnClose.RaiseClick();
            }
            else if (e.KeyData == Keys.Escape)
            {
                Form.btnClose.RaiseClick();
            }
        }

        private void btnCloseClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnClose);
            Form.DialogResult = DialogResult.OK;                 
        }

        private void Form_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The log shows a carriage return as ENTER so the console line stays readable.
            Console.WriteLine("KeyChar caught: " + (e.KeyChar == '\r' ? "ENTER" : e.KeyChar.ToString()));
            // INIT SCANNING WHEN KEY IS *
            if (this.scanning == false)
            {
                if (e.KeyChar == '*')
                {
                    this.scanning = true;
                    Console.WriteLine("SCANNING - START");
                    this.barcode = null;
                    e.Handled = true;
                }
            }
            else
            {
                // Ignore star character in the barcode
                if (e.KeyChar == '*')
                {
                    e.Handled = true;

                    // END OF SCAN
                    // Hence, end of reading
                    if (String.IsNullOrEmpty(barcode) == false)
                    {
                        if (!IsValidBarCode(barcode))
                        {
                            Helper.AlertInvalidBarCode(barcode, Form);
                        }
                    }

                    // The state is reset after validation, even when the scanned code closed the
                    // dialog.
                    this.scanning = false;
                    this.barcode = null;
                }
                else
                {
                    Console.WriteLine("SCANNING - KEYPRESSED " + e.KeyChar.ToString());
                    {
                        // Every character typed during a scan is added and marked handled,
                        // including a carriage return, so none of them reach the controls.
                        this.barcode = this.barcode + e.KeyChar.ToString();
                        e.Handled = true;
                    }
                }
            }
        }

        bool scanning = false;
        String barcode;

        /// <summary>
        /// Returns false only when the code is not an Action barcode or its action has no case
        /// below. A valid action closes the dialog from here as a side effect. Because result
        /// starts as true, an exception is shown in a message box and still counts as valid, so the
        /// invalid-barcode alert is not raised.
        /// </summary>
        bool IsValidBarCode(string code)
        {
            var result = true;
            Console.WriteLine("IsValidBarCode:" + this.barcode);
            try
            {
                var barcodeType = Helper.GetBarcodeType(code);
                if (barcodeType == BarcodeType.Action)
                {
                    var barcodeAction = Helper.GetBarcodeAction(code);
                    // PStart, Finished, Stop, Stop_Failed and Stop_Resume map to F1 to F5, the
                    // same codes the function keys give in Form_KeyDown.
                    if (barcodeAction == ProdFbkBarcodeAction.PStart)
                    {
                            KeyCodeReturn = Keys.F1;
                            Form.DialogResult = DialogResult.OK;
                            Close();
                    }
                    else
                    if (barcodeAction == ProdFbkBarcodeAction.Finished)
                    {
                        KeyCodeReturn = Keys.F2;
                        Form.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    if (barcodeAction == ProdFbkBarcodeAction.Stop
                        )
                    {
                        KeyCodeReturn = Keys.F3;
                        Form.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    if (barcodeAction == ProdFbkBarcodeAction.Stop_Failed)
                    {
                        KeyCodeReturn = Keys.F4;
                        Form.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    if (barcodeAction == ProdFbkBarcodeAction.Stop_Resume)
                    {
                        KeyCodeReturn = Keys.F5;
                        Form.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    if (barcodeAction == ProdFbkBarcodeAction.PPause
                        || barcodeAction == ProdFbkBarcodeAction.Failed
                        || barcodeAction == ProdFbkBarcodeAction.Pause_Failed
                        )
                    {
                        Form.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        result = false;
                    }

                }
                else
                {
                    result = false;
                }
            }
            catch (Exception err)
            {
                ElnoRa.MessageBox.Show(err);
            }
            return result;
        }
    }
}
