/*
 * Runs a modal dialog that asks the operator for a casting value for one nesting bar row, after
 * filling labels with that bar's details. The value is typed and confirmed with OK, or taken from
 * a scanned FlowPrint barcode that closes the dialog itself. HandleEvents and UnhandleEvents
 * attach and detach the button handlers. When a stock interface exists, closing with OK validates
 * the value, and a rejected value keeps the dialog open with an empty field. Callers read the
 * result through EnteredText.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Metro;
using Jalvavel.Forms.Plm.Stock;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Base;
using Jalvavel.WorkshopAssistant.Modules;
using Jalvavel.WorkshopAssistant.Properties;
using P2PlmCast = NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public class FormAskCastingManager : FormDialogManager<FormAskCasting>
    {
        /// <summary>
        /// Kept for the stock validation in OnClosing, which checks the entered value against this
        /// row.
        /// </summary>
        private P2PlmCast _rowMaster;
        private Context _context;
        /// <summary>
        /// Read live from the text box rather than stored, so it returns whatever text the box
        /// holds when it is read.
        /// </summary>
        public string EnteredText => Form.tbData.Text;

        public FormAskCastingManager(Context context, P2PlmCast rowMaster, string casting = null) : base(context)
        {
            // casting is optional, so without it the field starts with no prefilled value.
            Form.tbData.Text = casting;
            // Concatenating with "" turns each column into a string and shows a null column as
            // empty text.
            Form.lbNestBon.Text = rowMaster.NESTING_NES_BON + "";
            Form.lbBarNo.Text = rowMaster.NESTING_BAR_IDT + "";
            Form.lbProfil.Text = rowMaster.NESTING_PRF_NAM + "";
            Form.lbMaterialGrade.Text = rowMaster.NESTING_MAT_NAM + "";

            UnitConverter unitConverter = new UnitConverter();
            unitConverter.SP_Type = MeasurementType.Length;
            unitConverter.SP_Nb_Decimale = 0;
            // A nonzero feedback unit setting selects Mm, zero selects Metrique; with zero
            // decimals, lengths are shown rounded to whole units.
            unitConverter.SP_Unite = (ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Unit != 0) ? Unite.Mm : Unite.Metrique;

            Form.lbLengh.Text = unitConverter.SetVal(rowMaster.NESTING_BAR_LEN.ToDouble());

            // The width labels are shown only for a positive width, though the width text is set
            // in both cases.
            var isbarwidth = rowMaster.NESTING_BAR_WDT.ToDouble() > 0;
            Form.lbbarWidth.Visible = isbarwidth;
            Form.lbWidth.Visible = isbarwidth;
            Form.lbbarWidth.Text = unitConverter.SetVal(rowMaster.NESTING_BAR_WDT.ToDouble());

            _rowMaster = rowMaster;
            _context = context;
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.BtnOk.Click += BtnOk_Click;
            Form.BtnCancel.Click += BtnCancel_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.BtnCancel.Click -= BtnCancel_Click;
            Form.BtnOk.Click -= BtnOk_Click;
        }

        /// <summary>
        /// The base manager gets the barcode first. Barcodes other than FlowPrint return false so
        /// they are left unhandled, while every FlowPrint barcode returns true, with or without a
        /// usable casting.
        /// </summary>
        public override bool ProcessBarCode(string barCode)
        {
            if (base.ProcessBarCode(barCode))
                return true;

            BarcodeType barcodeType = Helper.GetBarcodeType(barCode);
            if (barcodeType != BarcodeType.FlowPrint)
                return false;

            // Only a barcode containing both strings from dv.ceo is parsed for a casting value by
            // InnerCastValue.
            if (barCode.Contains(dv.ceo(41080)) && barCode.Contains(dv.ceo(41060)))
            {
                string str = Extension.InnerCastValue(barCode);
                if (!string.IsNullOrEmpty(str) && !string.IsNullOrWhiteSpace(str))
                {
                    Form.tbData.Text = str;
                    // A usable scanned value goes into the text box before closing, so EnteredText
                    // returns it.
                    Close(DialogResult.OK, new eSlideSide?());
                    return true;
                }
            }
            
            // A FlowPrint barcode that yields no casting value raises an alert on the main form
            // instead of closing.
            Helper.AlertUnavailableItem(barcodeType, ((IFormContext)Context).FormMainManager.Form);
            

            return true;
        }
        protected override void OnClosing(ClosingEventArgs e)
        {
            // Only an OK result is checked, and only when a company stock interface or PLM stock
            // exists; Cancel always closes unchecked.
            if ((StockInterfaceHelper.HasStockInfoInterface(_context.CpyId) || StockInterfaceHelper.HasPlmStock()) && e.Result == DialogResult.OK)
            {
                // The trimmed text is validated, but the box keeps the untrimmed text, so
                // EnteredText can still carry surrounding spaces.
                string str = Form.tbData.Text.Trim();

                ValidationError validationError;
                // Company stock management checks the value as a tracking id for the row;
                // otherwise the stock interface checks it against a one-row array, and the
                // returned stock infos are not used.
                if (_context.CompanyStockManagement)
                {
                    var stockResults = StockInterfaceHelper.ValidateTrackingId(null, Context, str,
                          _rowMaster, true);
                    validationError = stockResults.ValidationError;
                }
                else
                {
                    PcsStockInfoList stockInfos = null;
                    validationError = StockInterfaceHelper.ValidateFromStockInterface(_context, str, new[]{_rowMaster}, out stockInfos);
                }

                // None, NotManaged and AlreadyRegistered let the dialog close; any other error
                // cancels the close, clears the field and refocuses it so the operator can type or
                // scan again.
                if (validationError != ValidationError.None && validationError != ValidationError.NotManaged &&
                    validationError != ValidationError.AlreadyRegistered)
                {
                    e.Cancel = true;
                    Form.tbData.Text = string.Empty;
                    Form.tbData.Focus();
                }
            }
        }

        /// <summary>
        /// The click is logged before closing, and any exception from Close is shown in a message
        /// box instead of propagating.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.BtnOk);
            try
            {
                Close(DialogResult.OK, new eSlideSide?());
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.BtnCancel);
            try
            {
                Close(DialogResult.Cancel, new eSlideSide?());
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }
    }
}
