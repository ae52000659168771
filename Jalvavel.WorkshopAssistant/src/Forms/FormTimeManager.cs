/*
 * Lets the user pick a time span with a numeric keypad, the keyboard or a barcode scanner whose
 * input is framed by '*' characters. With key preview on, the form's key presses reach the
 * handlers first. Characters between two asterisks build up in scanLine, and CloseScanLine then
 * decodes them. A time barcode updates the time editor, and an action barcode raises the OK or
 * Cancel click, which sets DialogResult and closes the form. The handlers are attached in
 * HandleEvents and removed in UnhandleEvents.
 */
using System;
using System.Windows.Forms;
using Jalvavel.Forms;
using ElnoRa;
using ZalneBex;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Base;


namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed class FormTimeManager : FormManager<FormTime>, SimpleManagedForm
    {
        #region members
        /// <summary>
        /// Set only by the constructor that takes an application; the other constructors leave it
        /// null.
        /// </summary>
        private ProductionFeedbackApplication pfApplication;

        /// <summary>
        /// Holds the characters typed between the opening and closing '*', and is null outside a
        /// scan. Appending a char to null yields just that char, so the first character needs no
        /// special case.
        /// </summary>
        private string scanLine;
        /// <summary>
        /// True from an opening '*' until the closing one; while true, every key press is swallowed
        /// into scanLine.
        /// </summary>
        private bool scanLineOpened;
        #endregion

        #region properties
        public string Name
        {
            get { return form.Name; }
        }

        /// <summary>
        /// Gives the editor's current value, whether it came from the constructor, from typing or
        /// from a time barcode.
        /// </summary>
        public TimeSpan Time
        {
            get { return this.form.ltseTest.TimeSpanValue; }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Chains to the parameterless constructor first, so key preview is on before the value is
        /// preset.
        /// </summary>
        internal FormTimeManager(TimeSpan timeTot)
            : this()
        {
            this.form.ltseTest.TimeSpanValue = timeTot;
        }

        internal FormTimeManager(ProductionFeedbackApplication application):this()
        {

            pfApplication = application;
        }



        internal FormTimeManager()
        {
            // Key preview delivers KeyPress and KeyDown to the form before the focused control,
            // which the scan handling depends on.
            form.KeyPreview = true;
        }

        #endregion

        #region translation
        protected override void Trad()
        {
            base.Trad();
            this.form.btnOk.Text = Traduction.TradWord("Ok");
            this.form.btnCancel.Text = Traduction.TradWord("Annuler");
            this.form.Text = Traduction.TradWord("S\u00E9lection du temps");
        }
        #endregion

        #region Initialize
        protected override void Initialize()
        {
            base.Initialize();

            // The numeric keyboard is always created; the touch screen setting only decides
            // whether it is shown.
            this.form.kbcNumPad.Keyboard = TouchKeyboardFactory.CreateNumericKeyboard(false);
            if (Variables.LocalSettings.ProductionFeedbackOptions.TouchScreen)
            {
                this.form.kbcNumPad.Visible = true;
            }
            else
            {
                this.form.kbcNumPad.Visible = false;
            }
        }
        #endregion

        #region Handle events
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.form.KeyPress += FormTimeManager_KeyPress;
            this.form.KeyDown += FormTimeManager_KeyDown;
            this.form.btnCancel.Click += btnCancel_Click;
            this.form.btnOk.Click += btnOk_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.form.KeyPress -= FormTimeManager_KeyPress;
            this.form.KeyDown -= FormTimeManager_KeyDown;
            this.form.btnCancel.Click -= btnCancel_Click;
            this.form.btnOk.Click -= btnOk_Click;
        }

        public Form GetForm()
        {
            return form;
        }

        /// <summary>
        /// Example: the keys '*', 'a', 'b', '*' open a scan, append "ab" and then pass "ab" to
        /// CloseScanLine.
        /// </summary>
        private void FormTimeManager_KeyPress(object sender, KeyPressEventArgs e)
        {
            Console.WriteLine("KeyChar: " + (e.KeyChar == (char)13 ? "ENTER" : e.KeyChar.ToString()));
            if (scanLineOpened)
            {
                if (e.KeyChar == '*')
                {
                    e.Handled = true;
                    // Two asterisks in a row give an empty scan, which is dropped without an
                    // alert.
                    if (!string.IsNullOrEmpty(scanLine))
                    {
                        if (!CloseScanLine(scanLine))
                        {
                            Helper.AlertInvalidBarCode(scanLine, form);
                        }
                    }
                    // The state is reset whether or not decoding succeeded, so the next '*' starts
                    // a fresh scan.
                    scanLineOpened = false;
                    scanLine = null;
                }
                else
                {
                    Console.WriteLine("Scanline: " + e.KeyChar.ToString());
                    e.Handled = true;
                    scanLine += e.KeyChar.ToString();
                }
            }
            else
            {
                // Outside a scan, other keys are not marked handled and reach the focused control
                // as usual.
                if (e.KeyChar == '*')
                {
                    scanLineOpened = true;
                    Console.WriteLine("Open scanline");
                    scanLine = null;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// If an exception is thrown, the error is shown and true is returned, so the caller raises
        /// no invalid-barcode alert.
        /// </summary>
        private bool CloseScanLine(string barcode)
        {
            bool ret = true;
            Console.WriteLine("Close scanline: " + scanLine);
            try
            {
                var bt = Helper.GetBarcodeType(barcode);
                switch (bt)
                {
                    case BarcodeType.Time:
                        // The decoder receives the current value, so the new time may depend on
                        // it.
                        form.ltseTest.TimeSpanValue = Helper.DecodeTimeBarcode(form.ltseTest.TimeSpanValue, barcode);
                        break;
                    // Action codes and barcodes of unknown type are tried as actions; only Validate,
                    // OK and Cancel count as read, any other code is refused.
                    case BarcodeType.Action:
                    case BarcodeType.Unknown:
                        ProdFbkBarcodeAction action = Helper.GetBarcodeAction(barcode);
                        ret = action == ProdFbkBarcodeAction.Validate || action == ProdFbkBarcodeAction.OK || action == ProdFbkBarcodeAction.Cancel;
                        // Runs even when ret is false.
                        ExecuteBarcodeAction(action);
                        break;
                    default:
                        ret = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
            return ret;
        }

        private void ExecuteBarcodeAction (ProdFbkBarcodeAction action)
        {
            // Validate acts as OK; actions other than Validate, OK and Cancel are ignored.
            switch (action)
            {
                case ProdFbkBarcodeAction.Validate:
                case ProdFbkBarcodeAction.OK:
                    this.form.btnOk.RaiseClick();
                    break;
                case ProdFbkBarcodeAction.Cancel:
                    this.form.btnCancel.RaiseClick();
                    break;
            }
        }

        /// <summary>
        /// Because SuppressKeyPress stops the KeyPress event, Return confirms even while a scan is
        /// open and is never added to the scan.
        /// </summary>
        void FormTimeManager_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                this.form.btnCancel.RaiseClick();
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                this.form.btnOk.RaiseClick();
            }
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            // DialogResult is set before closing, so the caller can tell OK from Cancel.
            form.DialogResult = DialogResult.OK;
            Close();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            form.DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

 
    }
}
