/*
 * Runs a modal grid dialog where the operator reviews, deletes and adds traceability entries
 * (tracking number plus supplier), either by typing or by scanning barcodes wrapped in '*'
 * characters. The constructor copies the caller's list into a BindingSource bound to the grid. The
 * key handler collects scanner characters until a closing '*', then passes them to HandleBarCode,
 * which presses OK or Cancel, opens a free-text prompt, or appends a tracking number. OK rebuilds
 * ListTraceability from the bound rows, dropping blank tracking numbers, and closes with
 * DialogResult.OK. Cancel closes with DialogResult.Cancel and leaves the list field as it was
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NormeLin.Plm.Feedback;
using System.ComponentModel;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Feedback
{
    public sealed class FormTraceabilityManager : FormManager<FormTraceability>, ElnoRa.SimpleManagedForm
    {
        public string Name => Form.Name;

        /// <summary>
        /// Data source of the grid. The dialog reads its rows from here when OK is pressed, so any
        /// code that swaps this object also changes what OK returns.
        /// </summary>
        BindingSource bsTraceability;
        List<AssemblyTrackingInfo> bradavanTraceability;
        /// <summary>
        /// Characters collected between an opening and a closing '*'. It is reset to null at each
        /// opening '*' and after the closing '*' is handled.
        /// </summary>
        string barcode;
        /// <summary>
        /// barcode_mode is true only while a '*'-framed scan is being collected. rescan_mode is
        /// fixed by the constructor and changes the title and how a scanned tracking number is
        /// handled.
        /// </summary>
        bool barcode_mode = false, rescan_mode;

        /// <summary>
        /// Holds the caller's list until OK replaces it with a newly built list, so callers should
        /// read it only after the dialog returns OK.
        /// </summary>
        public List<AssemblyTrackingInfo> ListTraceability
        { get { return bradavanTraceability; } internal set { this.bradavanTraceability = value; } }

        public FormTraceabilityManager(List<AssemblyTrackingInfo> bradavanTraceability, bool rescanMode)
        {
            // KeyPreview lets the form see keystrokes before the focused grid does, which the
            // barcode capture and the Escape/Return shortcuts depend on.
            Form.KeyPreview = true; Form.dgvTraceability.EditGrid = true;

            this.rescan_mode = rescanMode;
            this.bradavanTraceability = bradavanTraceability;
            this.InitializeDataGridView();

            // The grid works on a new list, so rows added or removed in the dialog don't change
            // the caller's list. The items themselves are shared objects, so a cell edit changes
            // the caller's object even if the dialog is cancelled.
            List<AssemblyTrackingInfo> bradavanWrappedTraceability = new List<AssemblyTrackingInfo>();
            foreach (AssemblyTrackingInfo traceability in bradavanTraceability)
            { bradavanWrappedTraceability.Add(traceability); }

            bsTraceability = new BindingSource(); bsTraceability.DataSource = bradavanWrappedTraceability;
            Form.dgvTraceability.DataSource = bsTraceability;

            Form.kbcNumPad.Keyboard = ElnoRa.TouchKeyboardFactory.CreateSimpleAzertyKeyboard();

            // On touch screens the on-screen keyboard is shown under the top panel. Otherwise it
            // is hidden and the top panel fills the form.
            if (ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.TouchScreen)
            {
                Form.kbcNumPad.Visible = true;
                Form.pnlTop.BringToFront();
            }
            else
            {
                Form.kbcNumPad.Visible = false;
                Form.pnlTop.Dock = DockStyle.Fill;
            }
        }

        void InitializeDataGridView()
        {

            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormTraceability));

            // Column 0 is a button column whose click deletes the row it belongs to.
            var buttonColExportMo = new ElnoRa.SP_ButtonDataGridViewColumn();
            

            buttonColExportMo.ico = ((System.Drawing.Icon)(resources.GetObject(aps.aicm(428934))));
            buttonColExportMo.Width = 35;
            buttonColExportMo.ActionClick += (s, e) =>
            {
                // A RowIndex of -1 is the header row, which has no bound item to remove.
                if (e.RowIndex > -1)
                {
                    AssemblyTrackingInfo row = Form.dgvTraceability.Rows[e.RowIndex].DataBoundItem as AssemblyTrackingInfo;
                    if (row != null)
                    {
                        // Binding is suspended around the removal so the grid doesn't react to the
                        // list change while the row is still being clicked.
                        bsTraceability.SuspendBinding();

                        bsTraceability.Remove(row);

                        bsTraceability.ResumeBinding();
                    }
                }
            };

            // Columns 1 and 2 are text columns limited to 60 characters and bound through
            // DataPropertyName to properties of AssemblyTrackingInfo.
            DataGridViewTextBoxColumn newCol = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("", "", false);
            newCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            newCol.HeaderText = Traduction.TradWord(aps.aicm(428979));
            newCol.MinimumWidth = 275;
            newCol.MaxInputLength = 60;
            newCol.DataPropertyName = aps.aicm(428949);

            DataGridViewTextBoxColumn newCol2 = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("", "", false);
            newCol2.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            newCol2.HeaderText = Traduction.TradWord(aps.aicm(429028));
            newCol2.MinimumWidth = 275;
            newCol2.MaxInputLength = 60;
            newCol2.DataPropertyName = aps.aicm(429040);

            Form.dgvTraceability.Columns.Add(buttonColExportMo);
            Form.dgvTraceability.Columns.Add(newCol);
            Form.dgvTraceability.Columns.Add(newCol2);
        }

        protected override void Trad()
        {
            base.Trad();

            Form.Text = Traduction.TradWord(aps.aicm(428706));

            // In rescan mode a second title overrides the default one set just above.
            if (rescan_mode)
            {
                Form.Text = Traduction.TradWord(aps.aicm(428684));
            }

            Form.btnCancel.Text = Traduction.TradWord(aps.aicm(428769));
            Form.btnOk.Text = Traduction.TradWord(aps.aicm(428786));
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.KeyPress += new KeyPressEventHandler(this.FormManager_KeyPress);
            Form.KeyDown += new KeyEventHandler(this.FormManager_KeyDown);
            Form.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            Form.btnOk.Click += new EventHandler(this.btnOk_Click);
            Form.Shown += new EventHandler(this.FormManager_Shown);
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.KeyPress -= this.FormManager_KeyPress;
            Form.KeyDown -= this.FormManager_KeyDown;
            Form.btnCancel.Click -= this.btnCancel_Click;
            Form.btnOk.Click -= this.btnOk_Click;
            Form.Shown -= this.FormManager_Shown;
        }

        public System.Windows.Forms.Form GetForm()
        {
            return Form;
        }

        /// <summary>
        /// Escape triggers Cancel and Return triggers OK. SuppressKeyPress stops the grid from also
        /// acting on the key, for example moving to the next row on Return.
        /// </summary>
        void FormManager_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                Form.btnCancel.RaiseClick();
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                Form.btnOk.RaiseClick();
            }
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            // Editing is switched off first, so a cell still being edited doesn't stay open while
            // the rows are read.
            Form.dgvTraceability.EditGrid = false;

            this.bradavanTraceability = new List<AssemblyTrackingInfo>();
            foreach (AssemblyTrackingInfo tracetabilityInfo in bsTraceability.List)
            {
                // Rows whose tracking number is blank after trimming are dropped. Kept rows are
                // copied as new objects, trimmed, with a fixed substring removed from both fields.
                if (tracetabilityInfo.TrackingNumber.Trim().Length > 0)
                {
                    bradavanTraceability.Add(new AssemblyTrackingInfo(tracetabilityInfo.TrackingNumber.Trim().Replace(aps.aicm(428755), string.Empty), tracetabilityInfo.Supplier.Trim().Replace(aps.aicm(428755), string.Empty)));
                }
            }

            this.Form.DialogResult = DialogResult.OK;
            this.Close();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Form.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FormManager_Shown(object sender, EventArgs e)
        {
            GoToLastRow();
        }

        private void GoToLastRow()
        {
            // Selects column 1 (the first text column, after the delete button) of the last
            // visible row, so typing or scrolling starts at the newest entry.
            DataGridViewRow row = Form.dgvTraceability.Rows[Form.dgvTraceability.Rows.GetLastRow(DataGridViewElementStates.Visible)];
            Form.dgvTraceability.CurrentCell = row.Cells[1];
        }

        /// <summary>
        /// Scanner protocol: a '*' opens capture, following characters are swallowed into the
        /// buffer, and a second '*' ends it. For example, the keys '*','A','1','*' call
        /// HandleBarCode("A1"). The input "**" hands nothing on.
        /// </summary>
        void FormManager_KeyPress(object sender, KeyPressEventArgs e)
        {
            #region Capture barcode

            // Every key is logged, with carriage return shown by a replacement text rather than as
            // a raw character.
            Console.WriteLine(aps.aicm(428320) + (e.KeyChar == '\r' ? aps.aicm(428302) : e.KeyChar.ToString()));

            if (barcode_mode)
            {
                if (e.KeyChar == '*')
                {
                    e.Handled = true;
                    if (!string.IsNullOrEmpty(barcode))
                    {
                        // The invalid-barcode alert appears only when HandleBarCode returns false.
                        if (!HandleBarCode(barcode))
                        {
                            Jalvavel.Forms.Base.AlertHelper.AlertInvalidBarCode(barcode, Form);
                        }
                    }

                    barcode_mode = false;
                    barcode = null;
                    return;
                }


                Console.WriteLine(aps.aicm(428311) + e.KeyChar.ToString());


                e.Handled = true;
                barcode += e.KeyChar.ToString();
            }
            else
            {
                if (e.KeyChar == '*')
                {
                    barcode_mode = true;
                    Console.WriteLine(aps.aicm(428452));
                    barcode = null;
                    e.Handled = true;
                    return;
                }
                // Outside a scan, '[' and ']' are swallowed so they never reach the grid.
                if (e.KeyChar == ']' || e.KeyChar == '[')
                {
                    e.Handled = true;
                    return;
                }
            }

            #endregion
        }

        /// <summary>
        /// Returns false only for an Unknown barcode type or a tracking barcode whose inner value
        /// is blank. Every other path returns true, including duplicates, unrecognised actions, and
        /// exceptions that have already been shown in a message box.
        /// </summary>
        bool HandleBarCode(string barcode)
        {
            Console.WriteLine(aps.aicm(428538) + barcode);

            try
            {
                ValvoNia.Base.Enums.BarcodeType barcodeType = ValvoNia.Base.WA.WaHelper.GetBarcodeType(barcode);
                if (barcodeType != ValvoNia.Base.Enums.BarcodeType.Unknown)
                {


                    if (barcodeType == ValvoNia.Base.Enums.BarcodeType.Action)
                    {
                        ValvoNia.Base.Enums.ProdFbkBarcodeAction barcodeAction = ValvoNia.Base.WA.WaHelper.GetBarcodeAction(barcode);

                        switch (barcodeAction)
                        {
                            case ValvoNia.Base.Enums.ProdFbkBarcodeAction.Validate:
                            {
                                Form.btnOk.RaiseClick();
                                break;
                            }
                            case ValvoNia.Base.Enums.ProdFbkBarcodeAction.Cancel:
                            {
                                Form.btnCancel.RaiseClick();

                                break;
                            }
                            case ValvoNia.Base.Enums.ProdFbkBarcodeAction.OPEN_FREE_WINDOW:
                            {
                                //manuelle
                                FormEnterTextGenericManager fm = new FormEnterTextGenericManager(aps.aicm(428508), aps.aicm(428508), string.Empty, 60);

                                try
                                {
                                    fm.Load();
                                    if (fm.ShowDialog() == DialogResult.OK)
                                    {
                                        if (fm.EnteredText.Trim().Length > 0)
                                        {
                                            // EditGrid is turned off around every programmatic Add
                                            // and then turned back on, matching the pattern used
                                            // at the scan append.
                                            Form.dgvTraceability.EditGrid = false;

                                            bsTraceability.Add(new AssemblyTrackingInfo(fm.EnteredText.Trim(), string.Empty));

                                            Form.dgvTraceability.EditGrid = true;

                                            this.GoToLastRow();
                                        }
                                    }
                                }
                                finally
                                {
                                    // The prompt is disposed in finally so it is released even if
                                    // Load or ShowDialog throws.
                                    if (fm != null)
                                        fm.Dispose();
                                }
                                break;
                            }
                        }
                    }
                    else if (barcodeType == ValvoNia.Base.Enums.BarcodeType.TrackingId)
                    {
                        // A tracking barcode must contain both marker strings before
                        // InnerCastValue extracts its value. A barcode without them raises the
                        // unavailable-item alert instead.
                        if (barcode.Contains(aps.aicm(428072)) && barcode.Contains(aps.aicm(428052)))
                        { 
                            string value = ValvoNia.Base.WA.Extensions.StringExtensions.InnerCastValue(barcode);
                            if(string.IsNullOrWhiteSpace(value))
                            {
                                return false;
                            }

                            if (this.rescan_mode)
                            {
                                // In rescan mode the source is replaced with an empty one before
                                // the duplicate check, so that check always passes. The OK press
                                // below then builds the result from this new source alone, so the
                                // result holds only the scanned number.
                                bsTraceability = new BindingSource();
                                bsTraceability.DataSource = new List<AssemblyTrackingInfo>();
                            }

                            // A value is skipped if it matches the trimmed tracking number of an
                            // existing row. For example, an existing row " X9 " blocks a new scan
                            // of "X9", and nothing happens.
                            if (!bsTraceability.List.OfType<AssemblyTrackingInfo>().Any(t => t.TrackingNumber != null && t.TrackingNumber.Trim() == value))       
                            {

                                Form.dgvTraceability.EditGrid = false;

                                bsTraceability.Add(new AssemblyTrackingInfo(value, string.Empty));

                                Form.dgvTraceability.EditGrid = true;

                                this.GoToLastRow();

                                if (rescan_mode)
                                {
                                    Form.btnOk.RaiseClick();
                                }
                            }
                        }
                        else
                        {
                            // This alert replaces the invalid-barcode alert because the method
                            // still returns true on this path.
                            Jalvavel.Forms.Base.AlertHelper.AlertUnavailableItem(barcodeType, Form);
                        }
                    }


                }
                else
                {
                    return false;
                }

                
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }

            return true;
        }
    }
}
