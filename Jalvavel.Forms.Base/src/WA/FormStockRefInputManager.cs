/*
 * Runs a dialog that steps through nesting feedback rows one at a time, asking for a scanned stock
 * reference for each row and for a remnant length, storage and location. OnShown takes the first
 * row from ViewFbkRowList and displays its expected values. Enter or OK runs ValidateAndProceed,
 * which validates the input through the TrackingIdValidationRequired event, then checks the
 * remnant with CheckRemnant and ConfirmRemnantError before moving to the next row. Accepted stock
 * information is collected in pcsStockInfos by PcsId, while hasValidationError,
 * noRemnantToRegister and lastValidationError decide whether the dialog may close with OK. Cancel
 * drops only the current row's entry and closes with Cancel.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Validator;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using ElnoRa;
using ElnoRa.Data;
using NormeLin.Base.Storage;
using NormeLin.Base.Location;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base.WA
{
    public class FormStockRefInputManager : FormDialogManager<FormStockRefInput>
    {
        /// <summary>
        /// Row being processed. It stays null until OnShown finds a first entry, and the validation
        /// paths return early while it is null.
        /// </summary>
        private View_Feedback_Man_Row currentFeedbackRow;
        /// <summary>
        /// Created in OnShown and advanced only by ValidateAndProceed, so the dialog can only move
        /// forward through the rows and never back.
        /// </summary>
        private IEnumerator<INestingFeedbackInfo> feedbackRowEnumerator;
        /// <summary>
        /// True while an error is on screen. DisplayValidationError and DisplayErrorMessage set it,
        /// and a true value makes ValidateAndProceed stop or refuse to close.
        /// </summary>
        private bool hasValidationError;
        private bool isRemnantRegistrationPending;
        /// <summary>
        /// Set by CheckRemnant to the inverse of its result; while it is true the dialog does not
        /// close with OK.
        /// </summary>
        private bool noRemnantToRegister;
        /// <summary>
        /// Result of the latest ValidateStockReference call. Its LengthTooSmallForRemnant bit
        /// triggers the question in ConfirmRemnantError and blocks closing until that bit is
        /// removed.
        /// </summary>
        private ValidationError lastValidationError;
        /// <summary>
        /// Created on the first accepted reference. It holds at most one entry per PcsId, each
        /// wrapping a single StockInfo, because a new acceptance first removes the old entry for
        /// the same PcsId.
        /// </summary>
        private PcsStockInfoList pcsStockInfos;

        /// <summary>
        /// Must be assigned before the form is shown, since OnShown calls GetEnumerator on it.
        /// </summary>
        public IEnumerable<INestingFeedbackInfo> ViewFbkRowList { get; internal set; }

        /// <summary>
        /// Occurs when tracking id validation is required
        /// </summary>
        public event WaHelper.TrackingIdValidationRequiredEventHandler TrackingIdValidationRequired;

        #region Construction

        public FormStockRefInputManager(IWAContext context)
            : base(context)
        {

        }

        #endregion Construction

        #region Event Handling

        /// <summary>
        /// Each subscription here has a matching removal in UnhandleEvents; keep both lists in
        /// step, or a handler stays attached after unhandling.
        /// </summary>
        protected override void HandleEvents()
        {
            // Check the base's event handlers
            base.HandleEvents();

            // Handle our events
            this.form.btnCheckDorrevikId.Click += OnCheckStockIdClick;
            this.form.tbStockRefInput.TextChanged += OnStockRefInputTextChanged;
            this.form.BtnOk.Click += OnOkClick;
            this.form.BtnCancel.Click += OnCancelClick;
            this.form.dbstbStorage.KeySelected += OnStorageKeySelected;
        }

        protected override void UnhandleEvents()
        {
            // Check the base's event handlers
            base.UnhandleEvents();

            // Handle our events
            this.form.btnCheckDorrevikId.Click -= OnCheckStockIdClick;
            this.form.tbStockRefInput.TextChanged -= OnStockRefInputTextChanged;
            this.form.BtnOk.Click -= OnOkClick;
            this.form.BtnCancel.Click -= OnCancelClick;
            this.form.dbstbStorage.KeySelected -= OnStorageKeySelected;
        }

        #endregion Event Handling

        #region Private Events

        #region Form

        /// <summary>
        /// Positions on the first feedback row, fills the expected labels and empties the input
        /// before the base shows the form. With an empty list nothing is displayed and
        /// currentFeedbackRow stays null, so Enter and OK do nothing.
        /// </summary>
        protected override void OnShown()
        {
            // Set title
            this.form.lblTitle.Text = Traduction.TradWord("Lire code Stock à signal");

            #region Setup Interaction

            // Get the item to be highlighted in the calculator list
            feedbackRowEnumerator = this.ViewFbkRowList.GetEnumerator();

            // Move to the first entry since this is the one we want at this time
            if (feedbackRowEnumerator.MoveNext())
            {
                // The as cast gives null for an entry that is not a View_Feedback_Man_Row.
                currentFeedbackRow = feedbackRowEnumerator.Current as View_Feedback_Man_Row;

                DisplayExpectedFeedbackRow();

                ClearValidationErrors();
                ResetStockRefInput();
            }
            #endregion Setup Interaction

            // Pass-thru
            base.OnShown();
        }

        /// <summary>
        /// Return behaves exactly like the OK button; every other key goes to the base handling.
        /// </summary>
        public override void ManageKeyDown(Keys keyCode)
        {
            if (keyCode == Keys.Return)
            {
                ValidateAndProceed();
            }
            else
            {
                base.ManageKeyDown(keyCode);
            }
        }

        /// <summary>
        /// Configures the form before displaying it
        /// </summary>
        public override void Load()
        {
            // Pass-thru
            base.Load();

            #region setup remnant Storage and Location
            // Both pickers run in query mode. The location picker starts with the company-wide
            // query, and UpdateLocationRequest switches it to a storage query if a storage key is
            // already set.
            form.dbstbStorage.Requete = Storage_Factory.GetRequestNameAndId();
            form.dbstbStorage.ModeRequete = true;
            form.dbstbLocation.Requete = Location_Factory.GetRequesForCurrentCompany();
            form.dbstbLocation.ModeRequete = true;
            UpdateLocationRequest();

            #endregion setup remnant Storage and Location

        }

        #endregion Form

        #region Buttons

        /// <summary>
        /// Check runs the same validation as OK but only stores the result; it neither advances nor
        /// closes.
        /// </summary>
        private void OnCheckStockIdClick(object sender, EventArgs e)
        {
            this.lastValidationError = ValidateStockReference();
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            CancelStockReference();
        }

        #endregion Buttons

        #region Other

        /// <summary>
        /// Editing the reference hides a shown error so that old messages don't stay beside new
        /// input; with no flag set nothing changes.
        /// </summary>
        private void OnStockRefInputTextChanged(object sender, EventArgs e)
        {
            if (hasValidationError || isRemnantRegistrationPending)
            {
                // Hide the error message
                ClearValidationErrors();
            }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            ValidateAndProceed();
        }

        /// <summary>
        /// Selecting a storage refreshes the location query for that storage and removes the red
        /// highlight that CheckRemnant puts on a missing storage.
        /// </summary>
        private void OnStorageKeySelected(object sender, KeySelectedEventArgs e)
        {
            UpdateLocationRequest();
            if (this.form.dbstbStorage.ValeurCleInt.ToInt32(-1) > 0)
            {
                this.form.highlighter.SetHighlightColor(this.form.dbstbStorage, eHighlightColor.None);
            }
        }


        #endregion Other

        #endregion Private Events

        #region Helpers

        /// <summary>
        /// Validates the typed reference against the current row by raising
        /// TrackingIdValidationRequired, then displays the outcome. It returns None with no side
        /// effects when there is no row or the input is blank. With no subscriber or a null result,
        /// stockInfo stays null, which turns into ScanError with the unrecognized-id message and an
        /// emptied input.
        /// </summary>
        private ValidationError ValidateStockReference()
        {
            if (currentFeedbackRow == null)
            {
                return ValidationError.None;
            }

            // Exit if there is no identifier string
            if (string.IsNullOrWhiteSpace(this.form.tbStockRefInput.Text.Trim()))
            {
                return ValidationError.None;
            }

            StockInfo stockInfo = null;
            var validationError = ValidationError.None;
            string errorMessage = string.Empty;
            try
            {
                // The finally block restores the cursor, so an exception from the handler does not
                // leave the wait cursor set.
                this.form.Cursor = Cursors.WaitCursor;

                var stockinfoResult = TrackingIdValidationRequired?.Invoke(this.form.tbStockRefInput.Text.Trim(),
                    currentFeedbackRow);
                if (stockinfoResult != null)
                {
                    validationError = stockinfoResult.ValidationError;
                    stockInfo = stockinfoResult.RelativeStockInfo;
                }

                // Handle special error about identifier not recognized
                if (stockInfo == null)
                {
                    errorMessage = Traduction.TradWord("Id de stock non reconnu !");
                    this.form.tbStockRefInput.Text = string.Empty;
                    validationError = ValidationError.ScanError;
                }
            }
            catch (Exception ex)
            {
                while (ex != null)
                {
                    // Joins the messages of the exception and each inner exception, one per line;
                    // an outer exception with one inner exception gives a two-line message.
                    errorMessage += (errorMessage.Length > 0 ? Environment.NewLine : string.Empty) + ex.Message;
                    ex = ex.InnerException;
                }
                validationError = ValidationError.ScanError;
            }
            finally
            {
                this.form.Cursor = Cursors.Default;
            }

            // Any of these bits rejects the reference; bits outside this mask still let it be
            // accepted.
            ValidationError relevantChecks = ValidationError.ProfileNotExpected |
                ValidationError.MaterialNotExpected |
                ValidationError.LengthTooSmall |
                ValidationError.LengthTooSmallForRemnant |
                ValidationError.IsRemnantUnknown |
                ValidationError.IsReturnRemnant |
                ValidationError.ScanError;
            // Accepted only when none of the masked bits is set. A null stockInfo always sets
            // ScanError above, so stockInfo is non-null inside this branch.
            if ((validationError & relevantChecks) <= 0)
            {
                #region The stock id was accepted

                // Clear the top error list message
                ClearValidationErrors();

                // Storage and location are copied only for keys above zero; otherwise the
                // StockInfo keeps its own values.
                if (form.dbstbStorage.ValeurCleInt.ToInt32(-1) > 0)
                {
                    stockInfo.RemnantStorageId = form.dbstbStorage.ValeurCleInt.ToInt32(0);
                    stockInfo.RemnantStorage = form.dbstbStorage.Text;
                }
                if (form.dbstbLocation.ValeurCleInt.ToInt32(-1) > 0)
                {
                    stockInfo.RemnantLocationId = form.dbstbLocation.ValeurCleInt.ToInt32(0);
                    stockInfo.RemnantLocation = form.dbstbLocation.Text;
                }
                if (pcsStockInfos == null)
                {
                    pcsStockInfos = new PcsStockInfoList();
                }

                // A non-None value here can only hold bits outside the mask.
                // DisplayValidationError then shows the error panel with every found label in
                // black and hasValidationError false, because each bit it tests is in the mask.
                if (validationError == ValidationError.None)
                {
                    // The stock information is perfectly valid; display each attribute in its edit
                    DisplayStockInfo(stockInfo);
                }
                else
                {
                    DisplayValidationError(validationError, stockInfo);
                }

                // The entry is replaced, not added, so a second reference scanned for the same
                // PcsId discards the first one.
                if (pcsStockInfos.Contains(stockInfo.PcsId))
                {
                    pcsStockInfos.Remove(stockInfo.PcsId);
                }
                pcsStockInfos.Add(new PcsStockInfo
                {
                    PcsId = stockInfo.PcsId,
                    StockInfos = new[] { stockInfo }
                });
                #endregion The stock id was accepted
            }
            else
            {
                // The stock id was NOT accepted; show error message
                if (validationError.HasFlag(ValidationError.ScanError))
                {
                    // ScanError carries the text message built above; the other rejections show up
                    // as red found labels.
                    DisplayErrorMessage(errorMessage);
                }
                else
                {
                    DisplayValidationError(validationError, stockInfo);
                }
            }

            return validationError;
        }

        /// <summary>
        /// Runs on OK and Enter. It loops until the current row's PcsId has an entry in
        /// pcsStockInfos, validating the input when it does not, and then checks the remnant. On
        /// success it moves to the next row; after the last row it closes with OK only if no
        /// blocking flag remains.
        /// </summary>
        private void ValidateAndProceed()
        {
            if (currentFeedbackRow == null)
            {
                return;
            }

            var hasStockInfo = false;
            while (!hasStockInfo)
            {
                if (pcsStockInfos != null)
                {
                    // Only an entry for the current row's PcsId ends the search; entries kept for
                    // earlier rows do not count.
                    hasStockInfo = pcsStockInfos.Any(x => x.PcsId == currentFeedbackRow.PCS_ID.ToInt32(0));
                }

                if (!hasStockInfo)
                {
                    // This particular Pcs has no stock reference yet: validate the input first
                    if (string.IsNullOrWhiteSpace(this.form.tbStockRefInput.Text))
                    {
                        // Blank input with no stored entry can't be validated, so the user gets a
                        // message and the loop ends.
                        DisplayErrorMessage(Traduction.TradWord("Validation des emplacements impossible pour plusieurs identifiants."));
                        return;
                    }

                    // An error flag left by validation stops here so the user can correct the
                    // input; otherwise the loop checks pcsStockInfos again.
                    lastValidationError = ValidateStockReference();
                    if (hasValidationError || isRemnantRegistrationPending)
                    {
                        return;
                    }

                    continue;
                }

                // Validate and see whether the remnant is ok
                if (CheckRemnant() && ConfirmRemnantError())
                {
                    // Go onto next expected remnant
                    if (feedbackRowEnumerator.MoveNext())
                    {
                        // The && means ConfirmRemnantError asks its question only after
                        // CheckRemnant succeeds. Advancing clears the errors, empties the input
                        // and shows the new expected values, and the return waits for the next OK.
                        currentFeedbackRow = feedbackRowEnumerator.Current as View_Feedback_Man_Row;

                        ClearValidationErrors();
                        ResetStockRefInput();
                        DisplayExpectedFeedbackRow();

                        return;
                    }
                }

                // That was the last remnant, we're done
                if (!hasValidationError && !noRemnantToRegister &&
                    !lastValidationError.HasFlag(ValidationError.LengthTooSmallForRemnant))
                {
                    // Closing needs hasValidationError false, noRemnantToRegister false and the
                    // LengthTooSmallForRemnant bit removed; ConfirmRemnantError removes that bit
                    // when the user answers Yes.
                    Close(DialogResult.OK);
                }
            }
        }

        /// <summary>
        /// Removes only the current row's entry from pcsStockInfos and keeps the entries accepted
        /// for earlier rows, then closes with Cancel.
        /// </summary>
        private void CancelStockReference()
        {
            if (pcsStockInfos != null)
            {
                // The cancel operation cancels stock information of the relevant PCS only, not of other PCS (if any)
                if (pcsStockInfos.Any(x => x.PcsId == currentFeedbackRow.PCS_ID.ToInt32(0)))
                {
                    pcsStockInfos.Remove(currentFeedbackRow.PCS_ID.ToInt32(0));
                }
            }

            // The stock reference entry is canceled and therefore the remnant information is considered unknown
            // This is required because the material will still be consumed
            Close(DialogResult.Cancel);
        }

        /// <summary>
        /// Display a specific FDR line and all necessary tools to manage it.
        /// This uses the <see cref="feedbackRowEnumerator"/> item as the current position.
        /// </summary>
        private void DisplayExpectedFeedbackRow()
        {
            // Fills the expected labels from the current row, so currentFeedbackRow must not be
            // null when this runs.
            this.form.lblExpectedJob.Text = currentFeedbackRow.MEF_NAM.ToString();

            this.form.lblExpectedMaterial.Text = currentFeedbackRow.NESTING_MAT_NAM.ToString();
            this.form.lblExpectedLength.Text = currentFeedbackRow.NESTING_BAR_LEN.ToString() + bl.bfi(62592);

            // Rounded up to a whole number before display, so 1234.2 shows as 1235.
            var FdrRemnantMax = Math.Ceiling(currentFeedbackRow.NESTING_BAR_CHU.ToDouble(0));
            this.form.lblExpectedRemnant.Text = FdrRemnantMax.ToString() + bl.bfi(62592);

            this.form.lblExpectedNest.Text = currentFeedbackRow.NESTING_NES_BON.ToString();
            this.form.lblExpectedIdt.Text = currentFeedbackRow.NESTING_BAR_IDT.ToString();

            this.form.lblExpectedProfile.Text = currentFeedbackRow.NESTING_PRF_NAM.ToString();
        }


        #region Helpers

        /// <summary>
        /// Sets output from a stock information
        /// </summary>
        /// <param name="stockInfo">The stock info to depict</param>
        private void DisplayStockInfo(StockInfo stockInfo)
        {
            // Profile
            this.form.lblFoundProfile.Text = stockInfo != null ? stockInfo.Profile : string.Empty;

            // Length
            this.form.lblFoundLength.Text = stockInfo != null ? stockInfo.Length.ToString() : string.Empty;

            // Material
            this.form.lblFoundMaterial.Text = stockInfo != null ? stockInfo.Material : string.Empty;

            // Expected remnan length
            this.form.lblFoundRemnant.Text = stockInfo != null ? stockInfo.ExpectedRemnantLength.ToString() : string.Empty;

            // Chosen remant length
            this.form.iiChosenRemnant.Value = WaHelper.Round200(stockInfo.ExpectedRemnantLength.Value);

            UpdateChosenRemnantHighlight();
        }

        /// <summary>
        /// Displays the validation and error situation concerning a stock id
        /// </summary>
        /// <param name="validationError"></param>
        /// <param name="stockInfo"></param>
        private void DisplayValidationError(ValidationError validationError, StockInfo stockInfo)
        {
            // Set the valid/invalid flag to the output bits
            hasValidationError = false;
            // Both flags start as false on every call and only the bits tested below set them. A
            // call with none of those bits therefore records no error, even though lblError is
            // made visible.
            isRemnantRegistrationPending = false;

            // Show validation error control
            this.form.lblError.Visible = true;

            // Reset the other error message colors
            this.form.lblErrorOther.BackColor = Color.Transparent;
            // Colors left by an earlier return-remnant or new-remnant message are reset before the
            // checks below can set them again.
            this.form.lblErrorOther.ForeColor = Color.Black;

            // Update attributes
            DisplayStockInfo(stockInfo);

            #region Update Validation Error Messages

            // Update message colors
            if (validationError.HasFlag(ValidationError.ProfileNotExpected))
            {
                // Invalidity: profile
                this.form.lblFoundProfile.ForeColor = Color.Red;
                hasValidationError = true;
            }
            else
            {
                this.form.lblFoundProfile.ForeColor = Color.Black;
            }

            if (validationError.HasFlag(ValidationError.MaterialNotExpected))
            {
                // Invalidity: material
                this.form.lblFoundMaterial.ForeColor = Color.Red;
                hasValidationError = true;
            }
            else
            {
                this.form.lblFoundMaterial.ForeColor = Color.Black;
            }

            // Both length bits mark the same length label.
            if (validationError.HasFlag(ValidationError.LengthTooSmall) ||
                validationError.HasFlag(ValidationError.LengthTooSmallForRemnant))
            {
                // Invalidity: length
                this.form.lblFoundLength.ForeColor = Color.Red;
                hasValidationError = true;
            }
            else
            {
                this.form.lblFoundLength.ForeColor = Color.Black;
            }

            // Tested before IsRemnantUnknown, so when both bits are set only the return-remnant
            // text appears. Setting hasValidationError here still makes ValidateAndProceed stop
            // before the remnant checks.
            if (validationError.HasFlag(ValidationError.IsReturnRemnant))
            {
                // Return remnant: not really an error, of course
                hasValidationError = true;

                this.form.lblErrorOther.ForeColor = Color.White;
                this.form.lblErrorOther.BackColor = Color.Red;
                this.form.lblErrorOther.Visible = true;
                this.form.lblErrorOther.Text = Traduction.TradWord("Chute retour");



                // Remnant return triggers its own invalidity so don't duplicate above irrelevant lines
                return;
            }

            // Reached only without IsReturnRemnant. Like that case, it records an error and
            // returns.
            if (validationError.HasFlag(ValidationError.IsRemnantUnknown))
            {
                // Return remnant: not really an error, of course
                hasValidationError = true;

                this.form.lblErrorOther.ForeColor = Color.White;
                this.form.lblErrorOther.Visible = true;
                this.form.lblErrorOther.Text = Traduction.TradWord("Nouvelle chute");

                this.form.lblErrorOther.BackColor = Color.Red;
                return;
            }

            #endregion Update Validation Error Messages
        }

        /// <summary>
        /// A non-blank message shows the label in red and records an error. A blank one hides the
        /// label and clears hasValidationError, and CheckRemnant relies on this to lift an earlier
        /// error before the close check.
        /// </summary>
        private void DisplayErrorMessage(string errorMessage)
        {
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                // There is validation error
                hasValidationError = true;

                // Characteristics
                this.form.lblErrorOther.Text = errorMessage;
                this.form.lblErrorOther.Visible = true;
                this.form.lblErrorOther.ForeColor = Color.Red;
            }
            else
            {
                // No more validation issue
                hasValidationError = false;

                this.form.lblErrorOther.Visible = false;
                this.form.lblErrorOther.ForeColor = Color.Black;
                this.form.lblErrorOther.Text = errorMessage;
            }
        }

        /// <summary>
        /// Clears the validation error list and the error score
        /// </summary>
        private void ClearValidationErrors()
        {
            // Does nothing unless a flag is set, so found labels written while no error was
            // recorded stay on screen.
            if (!hasValidationError && !isRemnantRegistrationPending)
            {
                return;
            }

            // Clear error message
            this.form.lblErrorOther.Visible = false;

            // Hide validation error control
            this.form.lblError.Visible = false;

            // Reset message colors
            this.form.lblFoundProfile.ForeColor = Color.Black;

            this.form.lblFoundMaterial.ForeColor = Color.Black;
            this.form.lblFoundLength.ForeColor = Color.Black;

            // Clear message contents
            this.form.lblFoundProfile.Text = string.Empty;
            this.form.lblFoundLength.Text = string.Empty;
            this.form.lblFoundMaterial.Text = string.Empty;
            this.form.lblFoundRemnant.Text = string.Empty;

            // Clear validation error
            this.hasValidationError = false;
            this.isRemnantRegistrationPending = false;

        }

        /// <summary>
        /// Empties the input and gives it focus again so the next scan goes into it.
        /// </summary>
        private void ResetStockRefInput()
        {
            this.form.tbStockRefInput.Text = string.Empty;
            this.form.tbStockRefInput.Focus();
        }

        /// <summary>
        /// A storage key above zero selects the storage query; any other value selects the
        /// company-wide query. The location text is cleared only when the query actually changes,
        /// so reselecting the same storage keeps the chosen location.
        /// </summary>
        private void UpdateLocationRequest()
        {
            var locationRequest = string.Empty;

            var storageId = this.form.dbstbStorage.ValeurCleInt.ToInt32(-1);
            if (storageId > 0)
            {
                locationRequest = Location_Factory.GetRequestNameAndIdByStorage(storageId.ToString());
            }
            else
            {
                locationRequest = Location_Factory.GetRequesForCurrentCompany();
            }
            if (locationRequest != this.form.dbstbLocation.Requete)
            {
                this.form.dbstbLocation.Text = string.Empty;
                this.form.dbstbLocation.Requete = locationRequest;
            }
        }

        #endregion Helpers

        /// <summary>
        /// Analyses the stock boundaries by means of the remnant and the dimensions chosen.
        /// It computes all the validation boundaries. It checks whether the remnant should be managed or not.
        /// </summary>
        /// <returns></returns>
        private bool CheckRemnant()
        {
            // Needs pcsStockInfos to be non-null, which holds because ValidateAndProceed calls
            // this only after finding the current PcsId there. If the current row has no entry,
            // the result is false.
            bool isRemnantToBeRegistered = false;
            var stockInformation = pcsStockInfos
                .Where(x => x.PcsId == currentFeedbackRow.PCS_ID.ToInt32(0))
                .FirstOrDefault()
                ?.StockInfos
                ?.FirstOrDefault();

            if (stockInformation != null)
            {
                var chosenRemnant = this.form.iiChosenRemnant.Value;
                // A chosen length below RibMaxLength means no remnant is kept. The expected length
                // becomes 0, storage and location are reset to empty and -1, highlights and
                // messages are cleared, and the result is true so the flow can go on.
                if (chosenRemnant < stockInformation.RibMaxLength)
                {
                    // The input length is too short for this stock: no remnant storage nor location
                    stockInformation.ExpectedRemnantLength = 0;
                    stockInformation.RemnantStorage = string.Empty;
                    stockInformation.RemnantStorageId = -1;
                    stockInformation.RemnantLocation = string.Empty;
                    stockInformation.RemnantLocationId = -1;
                    this.form.highlighter.SetHighlightColor(this.form.dbstbStorage, eHighlightColor.None);
                    this.form.highlighter.SetHighlightColor(this.form.iiChosenRemnant, eHighlightColor.None);
                    DisplayErrorMessage(string.Empty);
                    isRemnantToBeRegistered = true;
                }
                else
                {
                    // Otherwise a remnant is kept, and the picked storage and location overwrite
                    // the stored ones when their keys are above zero.
                    if (this.form.dbstbStorage.ValeurCleInt.ToInt32(-1) > 0)
                    {
                        stockInformation.RemnantStorageId = this.form.dbstbStorage.ValeurCleInt.ToInt32(0);
                        stockInformation.RemnantStorage = this.form.dbstbStorage.Text;
                    }
                    if (this.form.dbstbLocation.ValeurCleInt.ToInt32(-1) > 0)
                    {
                        stockInformation.RemnantLocationId = this.form.dbstbLocation.ValeurCleInt.ToInt32(0);
                        stockInformation.RemnantLocation = this.form.dbstbLocation.Text;
                    }

                    // Storage name mandatory
                    isRemnantToBeRegistered = !string.IsNullOrWhiteSpace(stockInformation.RemnantStorage);
                    if (!isRemnantToBeRegistered)
                    {
                        this.form.highlighter.SetHighlightColor(this.form.dbstbStorage, eHighlightColor.Red);
                    }
                    else
                    {
                        this.form.highlighter.SetHighlightColor(this.form.dbstbStorage, eHighlightColor.None);
                    }

                    // The chosen length may differ from the expected one by at most 500. With an
                    // expected 3000, a chosen 3400 passes, while a chosen 3600 gets a red
                    // highlight and a false result even when a storage is set.
                    if (Math.Abs(stockInformation.ExpectedRemnantLength.Value - chosenRemnant) > 500)
                    {
                        this.form.highlighter.SetHighlightColor(this.form.iiChosenRemnant, eHighlightColor.Red);
                        DisplayErrorMessage(Traduction.TradWord("Saisir une chute valide"));
                        isRemnantToBeRegistered = false;
                    }
                    else
                    {
                        this.form.highlighter.SetHighlightColor(this.form.iiChosenRemnant, eHighlightColor.None);
                        // This blank message also clears any hasValidationError left by an earlier
                        // failed check.
                        DisplayErrorMessage(string.Empty);
                    }
                }

                // Only a kept remnant at or above RibMaxLength takes the chosen length and gets a
                // new barcode. The barcode is StockPieceId2, a bar, then the ToMetric length in
                // fr-FR format with up to three decimals, so a converted 1234.5 is written as
                // 1234,5.
                if (isRemnantToBeRegistered && chosenRemnant >= stockInformation.RibMaxLength)
                {
                    stockInformation.ExpectedRemnantLength = chosenRemnant;

                    // Update Barcode
                    stockInformation.StockBarCode = $"{stockInformation.StockPieceId2}|{stockInformation.ExpectedRemnantLength.ToMetric().ToString("0.###", new System.Globalization.CultureInfo("fr-FR"))}";
                }
            }
            // Stored for ValidateAndProceed, which won't close while this is true.
            noRemnantToRegister = !isRemnantToBeRegistered;

            return isRemnantToBeRegistered;
        }

        /// <summary>
        /// Returns true unless lastValidationError holds LengthTooSmallForRemnant and the user
        /// answers No in the message box.
        /// </summary>
        private bool ConfirmRemnantError()
        {
            if (lastValidationError.HasFlag(ValidationError.LengthTooSmallForRemnant))
            {
                // It's an error coming from the application : get confirmation from the user
                if (ElnoRa.MessageBox.Show(bl.bfi(64137), bl.bfi(63803), ValvoNia.Base.Enums.SP_Message_Image.Information_Image, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The reset the flag...
                    lastValidationError = lastValidationError ^ ValidationError.LengthTooSmallForRemnant;
                    // The bit is known to be set, so the XOR just above can only remove it. With
                    // the bit gone, the close check in ValidateAndProceed can pass.
                    return true;
                }
                return false;
            }
            return true;
        }

        private void UpdateChosenRemnantHighlight()
        {
        }

        #endregion Helpers
    }
}
