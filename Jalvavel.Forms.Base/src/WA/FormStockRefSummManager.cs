/*
 * Shows a dialog that compares the expected bar from a feedback row with the stock item actually
 * found after a stock check has failed. The caller sets ViewFbkRow, BadCheckResult, BadStockInfo
 * and TrackId before showing it. OnShown then copies the row, builds a unit converter and fills
 * the expected labels. Next it either shows a not-found message or marks in red each found value
 * that a flag in the error names. The Cancel button and the Return key close with Cancel, and only
 * the OK button, shown for one exact error value, returns OK.
 */
namespace Jalvavel.Forms.Base.WA
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using ValvoNia.Base;
    using ValvoNia.Base.Tools;
    using Jalvavel.Processes.Api.Model.Interfaces;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalneBex.Enums.Stock;
    using Jalvavel.Processes.Api.Model;
    using NormeLin.Plm.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Enums;
    using ValvoNia.UI;
    using Traduction = ValvoNia.Base.Traduction;

    public class FormStockRefSummManager : FormDialogManager<FormStockRefSumm>
    {
        /// <summary>
        /// These inputs are read only in OnShown, so changing them after the dialog is shown has no
        /// effect on what it displays.
        /// </summary>
        public NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row ViewFbkRow { get; internal set; }
        public ValidationError BadCheckResult { get; internal set; }
        public StockInfo BadStockInfo { get; internal set; }
        public string TrackId { get; internal set; }

        private NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row feedbackRow;
        /// <summary>
        /// ShowMismatches sets this when any flag marks a found value, and ClearFound uses it to
        /// decide whether the found labels need resetting.
        /// </summary>
        private bool hasMismatch;
        /// <summary>
        /// OnShown creates this from the context's unit, and FormatLength depends on it, so no
        /// length can be formatted before OnShown runs.
        /// </summary>
        private UnitConverter unitConverter;

        public FormStockRefSummManager(IWAContext context) : base(context)
        {
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.BtnCancel.Click += new EventHandler(this.BtnCancel_Click);
            Form.BtnOk.Click += new EventHandler(this.BtnOk_Click);
        }
        protected override void OnShown()
        {
            // This is exact equality, not a flag test, so if MatForStockIssue is combined with any
            // other flag, OK stays hidden and the user can only cancel.
            Form.BtnOk.Visible = (this.BadCheckResult == ValidationError.MatForStockIssue);
            this.feedbackRow = this.ViewFbkRow;
            this.ShowTrackId(this.TrackId);
            // The cast requires the context given to the constructor to implement
            // IStockValidationContext, otherwise an InvalidCastException is thrown here. It must
            // come before ShowExpected, whose lengths go through this converter.
            this.unitConverter = new UnitConverter(2, default(DecimalSeparator), ((IStockValidationContext)this.Context).Unit, default(MeasurementType));
            this.ShowExpected();
            // On a first show hasMismatch is still false, so this resets nothing. It only clears
            // labels left marked by an earlier ShowMismatches on the same manager.
            this.ClearFound();
            // StockNotFound is compared exactly, so any other value, including combined flags,
            // goes to the mismatch view, which needs BadStockInfo.
            if (BadCheckResult == ValidationError.StockNotFound)
            {
                this.ShowOtherError(this.BadCheckResult);
            }
            else
            {
                this.ShowMismatches(this.BadCheckResult, this.BadStockInfo);
            }
            base.OnShown();
        }
        public override void ManageKeyDown(Keys keyCode)
        {
            // Return gives the same Cancel result as the Cancel button, even when the OK button is
            // visible.
            if (keyCode == Keys.Return)
            {
                base.Close(DialogResult.Cancel, null);
            }
            else
            {
                base.ManageKeyDown(keyCode);
            }
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removing with a new delegate instance works because delegates compare equal by
            // target and method.
            Form.BtnCancel.Click -= new EventHandler(this.BtnCancel_Click);
            Form.BtnOk.Click -= new EventHandler(this.BtnOk_Click);
        }
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            base.Close(DialogResult.Cancel, null);
        }
        private void BtnOk_Click(object sender, EventArgs e)
        {
            base.Close(DialogResult.OK, null);
        }
        /// <summary>
        /// Joins the converter's text for the value, a space and the translated unit label, then
        /// applies ToTrim to the result.
        /// </summary>
        private string FormatLength(double length)
        {
            return (this.unitConverter.SetVal(length).ToString() + " " + Traduction.TradWord(this.unitConverter.sLibUnit())).ToTrim();
        }
        private void ShowExpected()
        {
            this.Form.lblExpectedJob.Text = this.feedbackRow.MEF_NAM.ToString();
            this.Form.lblExpectedProfile.Text = this.feedbackRow.NESTING_PRF_NAM.ToString();
            this.Form.lblExpectedNest.Text = this.feedbackRow.NESTING_NES_BON.ToString();
            this.Form.lblExpectedLength.Text = this.FormatLength(this.feedbackRow.NestingBarLength);
            this.Form.lblExpectedMaterial.Text = this.feedbackRow.NESTING_MAT_NAM.ToString();
            this.Form.lblExpectedIdt.Text = this.feedbackRow.NESTING_BAR_IDT.ToString();
            this.Form.lblExpectedRemnant.Text = this.FormatLength(this.feedbackRow.NestingBarRemnant);
        }
        private void ShowTrackId(string trackId)
        {
            this.Form.lblTrackId.Text = trackId;
        }
        /// <summary>
        /// Reads Length.Value and ExpectedRemnantLength.Value, so both must hold a value. The
        /// remnant label is filled here but ShowMismatches never colours it.
        /// </summary>
        private void ShowFound(StockInfo stockInfo)
        {
            this.Form.lblFoundProfile.Text = stockInfo.Profile;
            this.Form.lblFoundMaterial.Text = stockInfo.Material;
            this.Form.lblFoundLength.Text = this.FormatLength(stockInfo.Length.Value);
            this.Form.lblFoundRemnant.Text = this.FormatLength(stockInfo.ExpectedRemnantLength.Value);
        }
        private void ShowMismatches(ValidationError error, StockInfo stockInfo)
        {
            // Reset first so the flag reflects only the error value passed to this call.
            this.hasMismatch = false;
            this.Form.lblError.Visible = true;
            this.Form.pnlDelta.Visible = true;
            this.Form.pnlOtherErr.Visible = false;
            // Restores the neutral banner look in case an earlier call left the white-on-dark-red
            // style.
            this.Form.lblErrorOther.BackColor = Color.Transparent;
            this.Form.lblErrorOther.ForeColor = Color.Black;
            this.ShowFound(stockInfo);
            if (error.HasFlag(ValidationError.ProfileMatIssue))
            {
                this.Form.lblFoundProfile.ForeColor = Color.Red;
                this.hasMismatch = true;
            }
            else
            {
                this.Form.lblFoundProfile.ForeColor = Color.Black;
            }
            if (error.HasFlag(ValidationError.MatForStockIssue))
            {
                this.Form.lblFoundMaterial.ForeColor = Color.Red;
                this.hasMismatch = true;
            }
            else
            {
                this.Form.lblFoundMaterial.ForeColor = Color.Black;
            }
            // Length turns red when either the combined LmatOrRmatIssue flag or LengthIssue is
            // set.
            if (!error.HasFlag(ValidationError.LmatOrRmatIssue) && !error.HasFlag(ValidationError.LengthIssue))
            {
                this.Form.lblFoundLength.ForeColor = Color.Black;
            }
            else
            {
                this.Form.lblFoundLength.ForeColor = Color.Red;
                this.hasMismatch = true;
            }
            // RmatIssue is tested before LmatIssue and returns early, so when both flags are set
            // only the RmatIssue message is shown.
            if (error.HasFlag(ValidationError.RmatIssue))
            {
                this.hasMismatch = true;
                this.Form.pnlOtherErr.Visible = true;
                this.Form.lblErrorOther.ForeColor = Color.White;
                this.Form.lblErrorOther.BackColor = Color.DarkRed;
                this.Form.lblErrorOther.Text = Traduction.TradWord("M200.7018");
                return;
            }
            if (error.HasFlag(ValidationError.LmatIssue))
            {
                this.hasMismatch = true;
                this.Form.pnlOtherErr.Visible = true;
                this.Form.lblErrorOther.ForeColor = Color.White;
                this.Form.lblErrorOther.BackColor = Color.DarkRed;
                this.Form.lblErrorOther.Text = Traduction.TradWord("M200.7030");
            }
        }
        /// <summary>
        /// Hides the comparison panel and shows one message in dark red on a transparent
        /// background, chosen by whether the error is exactly StockNotFound.
        /// </summary>
        private void ShowOtherError(ValidationError error)
        {
            this.Form.pnlDelta.Visible = false;
            this.Form.pnlOtherErr.Visible = true;
            this.Form.lblErrorOther.ForeColor = Color.DarkRed;
            this.Form.lblErrorOther.BackColor = Color.Transparent;
            if (error == ValidationError.StockNotFound)
            {
                this.Form.lblErrorOther.Text = Traduction.TradWord("M200.7009");
                return;
            }
            this.Form.lblErrorOther.Text = Traduction.TradWord("M200.7036");
        }
        /// <summary>
        /// Resets colours, empties the found text and clears hasMismatch, and does nothing when no
        /// mismatch was recorded.
        /// </summary>
        private void ClearFound()
        {
            if (!this.hasMismatch)
            {
                return;
            }
            this.Form.lblFoundProfile.ForeColor = Color.Black;
            this.Form.lblFoundMaterial.ForeColor = Color.Black;
            this.Form.lblFoundLength.ForeColor = Color.Black;
            this.Form.lblFoundRemnant.Text = string.Empty;
            this.Form.lblFoundMaterial.Text = string.Empty;
            this.Form.lblFoundLength.Text = string.Empty;
            this.Form.lblFoundProfile.Text = string.Empty;
            this.hasMismatch = false;
        }
    }
}
