using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// This form allows user to input a date and time
    /// </summary>
    public sealed class FormInputDateTimeManager : FormBaseDialogManager<FormDateTimeInput>
    {
        private readonly ElnoRa.ErrorProvider epInput;
        private DateTime? minDate;
        private DateTime? maxDate;
        private InputMode inputMode;
        private bool hasErrorStatus;
        #region Properties

        /// <summary>
        /// Returns or sets if the user can clear the date.
        /// </summary>
        public bool AllowEmptyState
        {
            get => form.dtiDate.AllowEmptyState;
            set => form.dtiDate.AllowEmptyState = value;
        }
        /// <summary>
        /// Returns or sets if the user can clear the date.
        /// </summary>
        public bool AllowEmptyState1
        {
            get => form.dtiDate1.AllowEmptyState;
            set => form.dtiDate1.AllowEmptyState = value;
        }
        /// <summary>
        /// Returns or sets the value of date
        /// </summary>
        public object ValueObject
        {
            get => form.dtiDate.ValueObject;
            set => form.dtiDate.ValueObject = value;
        }

        /// <summary>
        /// Returns or sets the value of date 2
        /// </summary>
        public object ValueObject1
        {
            get => form.dtiDate1.ValueObject;
            set => form.dtiDate1.ValueObject = value;
        }
        /// <summary>
        /// Returns or sets the maximum DateTime value that can be assigned to ValueObject property.
        /// </summary>
        public DateTime? MaxDate
        {
            get => maxDate;
            set => maxDate = value;
        }
        /// <summary>
        /// Returns or sets the minimum DateTime value that can be assigned to ValueObject property.
        /// </summary>
        public DateTime? MinDate
        {
            get => minDate;
            set => minDate = value;
        }
        /// <summary>
        /// Returns or sets which DateTime selector option is visible.
        /// </summary>
        public eDateTimeSelectorVisibility DateTimeSelectorVisibility
        {
            get => form.dtiDate.DateTimeSelectorVisibility;
            // Visibility is applied to both pickers, but the getter reads only the start picker.
            set => form.dtiDate.DateTimeSelectorVisibility = form.dtiDate1.DateTimeSelectorVisibility = value;
        }

        /// <summary>
        /// Return if user has forced empl status to correct an error
        /// </summary>
        public bool FixError => form.btnEmpCorrectError.Checked;

        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inputMode">Mode de saisie</param>
        /// <param name="hasErrorStatus">Affiche une possibilité de correctif</param>
        public FormInputDateTimeManager(InputMode inputMode = InputMode.StartAttendance, bool hasErrorStatus = false, bool showSeconds = true)
        {
            this.hasErrorStatus = hasErrorStatus;
            // The button starts hidden and is shown only by ShowDialog, in FullAttendance with
            // hasErrorStatus, so its visibility follows the settings at show time.
            form.btnEmpCorrectError.Visible = false;
            // LongTimePattern includes seconds. ShortTimePattern is used when showSeconds is
            // false, so entries are in whole minutes.
            string time = Variables.Culture.DateTimeFormat.LongTimePattern;
            if (!showSeconds)
                time = Variables.Culture.DateTimeFormat.ShortTimePattern;
            form.dtiDate.Format = eDateTimePickerFormat.Custom;
            // Both pickers share the same culture-based format so start and end display alike.
            form.dtiDate.CustomFormat = string.Format(@"{0} {1}", Variables.Culture.DateTimeFormat.ShortDatePattern, time);
            form.dtiDate1.Format = eDateTimePickerFormat.Custom;
            form.dtiDate1.CustomFormat = string.Format(@"{0} {1}", Variables.Culture.DateTimeFormat.ShortDatePattern, time);
            form.dtiDate.CausesValidation = true;
            form.dtiDate1.CausesValidation = true;
            epInput = new ElnoRa.ErrorProvider();
            this.inputMode = inputMode;
            // In StartAttendance the end picker is hidden, and BtnOk_Click never validates it.
            if (this.inputMode == InputMode.StartAttendance)
                form.dtiDate1.Visible = false;
        }

        /// <summary>
        /// Shows Dialog
        /// </summary>
        public override DialogResult ShowDialog()
        {
            // The clear button follows AllowEmptyState as set by the caller before showing, so
            // that property must be assigned before ShowDialog.
            form.dtiDate.MonthCalendar.ClearButtonVisible = form.dtiDate.AllowEmptyState;
            if (inputMode == InputMode.FullAttendance)
            {
                //calendar
                form.dtiDate1.MonthCalendar.ClearButtonVisible = form.dtiDate1.AllowEmptyState;
                //check
                if (this.hasErrorStatus)
                {
                    form.btnEmpCorrectError.Visible = true;
                    AnalyseErrorNiveau();
                }
            }
            return base.ShowDialog();
        }

        /// <summary>
        /// Binds events on form
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            form.btnEmpCorrectError.Click += BtnEmpCorrectError_Click;
            form.dtiDate1.Validating += Date1_Validating;

            form.btnCancel.Click += BtnCancel_Click;
            form.dtiDate.Validating += Date_Validating;
            form.btnOk.Click += BtnOk_Click;
            form.KeyDown += Form_KeyDown;
        }
        /// <summary>
        /// Unbind events on form
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            form.btnCancel.Click -= BtnCancel_Click;
            form.dtiDate1.Validating -= Date1_Validating;
            form.btnEmpCorrectError.Click -= BtnEmpCorrectError_Click;
            form.dtiDate.Validating -= Date_Validating;
            form.btnOk.Click -= BtnOk_Click;
            form.KeyDown -= Form_KeyDown;
        }

        /// <summary>
        /// Initializes form
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Level niveau error for the user - for full attendance only
        /// </summary>
        private void AnalyseErrorNiveau()
        {
            //force empl status niveau is available only for full attendance
            if (inputMode == InputMode.FullAttendance)
            {
                //check if the user is an empl status
                if (this.hasErrorStatus)
                {
                    // Correction is allowed only while the end is after the start or the end is
                    // still empty. When it becomes unavailable, the toggle is also unchecked, so
                    // FixError never reports a forced correction on a time pair that no longer
                    // qualifies.
                    bool res = CheckCorrectErrorNiveau();
                    if (!res)
                        form.btnEmpCorrectError.Checked = false;
                    form.btnEmpCorrectError.Enabled = res;
                }
            }
        }

        /// <summary>
        /// Check the validity of the time entered
        /// </summary>
        private bool CheckCorrectErrorNiveau()
        {
            //chek in global
            if (form.dtiDate.ValueObject.ToDateTime() < form.dtiDate1.ValueObject.ToDateTime()
                || (!form.dtiDate.ValueObject.IsNullOrDbNull() && form.dtiDate1.ValueObject.IsNullOrDbNull()))
            //fonction est maintenant acceptable
                return true;
            else
                return false;
        }

        /// <summary>
        /// Change the time of end when the user click to correct error niveau checkbox
        /// </summary>
        private void BtnEmpCorrectError_Click(object sender, EventArgs e)
        {
            // Filling an empty end with start plus one minute makes the pair satisfy
            // CheckCorrectErrorNiveau and the end-not-before-start rule. For example, a 08:00
            // start gives an 08:01 end.
            if (form.dtiDate.ValueObject.IsNullOrDbNull() == false && form.dtiDate1.ValueObject.IsNullOrDbNull())
                form.dtiDate1.Value = form.dtiDate.Value.AddMinutes(1);
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            var args = new CancelEventArgs();
            // The start is validated again here because Validating may not have fired for the
            // focused picker before the click. The same args are reused for the end check, so a
            // failure on either one keeps the dialog open.
            Date_Validating(sender, args);
            if (!args.Cancel)
            {
                // En mode entrée heure simple (dtiDate, pas de date de fin)
                // On valide et retourne
                if (form.btnOk.Enabled && inputMode == InputMode.StartAttendance)
                {
                    // On enregistre le résultat
                    form.DialogResult = DialogResult.OK;
                    return;
                }

                if (inputMode == InputMode.FullAttendance)
                {
                    // On valide la saisie de dtiDate1 (date de fin)
                    Date1_Validating(sender, args);
                    // On enregistre le résultat si tout se passe bien
                    if (!args.Cancel && form.btnOk.Enabled)
                    {
                        // On enregistre le résultat
                        form.DialogResult = DialogResult.OK;

                    }
                }
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // On met à jour le résultat
            if (form.btnCancel.Enabled)
                form.DialogResult = DialogResult.Cancel;
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Si on a tapé sur le bouton validation ?
            if (e.KeyData == Keys.Return)
            {
                // On force la validation du bouton
                if (form.btnOk.Enabled)
                    form.btnOk.RaiseClick();
            }
            // Ou bien sur le bouton annuler ?
            else if (e.KeyData == Keys.Escape)
            {
                // Escape goes through the cancel click, which closes the dialog only if the cancel
                // button is enabled.
                form.btnCancel.RaiseClick();
            }
        }

        /// <summary>
        /// Checking validation data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Date_Validating(object sender, CancelEventArgs e)
        {
            // The error provider is shared with Date1_Validating and cleared on entry, so
            // validating one picker removes the error shown on the other.
            epInput.Clear();
            //if null
            if (form.dtiDate.AllowEmptyState && form.dtiDate.ValueObject == null)
            {
                //do nothing
            }
            else if (form.dtiDate.ValueObject != null && MaxDate.HasValue && MaxDate.Value < (DateTime)form.dtiDate.ValueObject)
            {
                // Message d'erreur
                epInput.SetError(form.dtiDate, Traduction.TradWord("La date/heure saisie est supérieure à la date/heure autorisée."));
                // On mémorise les mauvais contrôles
                e.Cancel = true;
            }
            else if ((form.dtiDate.ValueObject != null) && MinDate.HasValue && MinDate.Value > (DateTime)form.dtiDate.ValueObject)
            {
                // Message d'erreur
                epInput.SetError(form.dtiDate, Traduction.TradWord("La date/heure saisie est inférieure à la date/heure autorisée."));
                // On mémorise les mauvais contrôles
                e.Cancel = true;
            }
            // This runs even when validation failed, so the correction toggle follows the current
            // values rather than only accepted ones.
            AnalyseErrorNiveau();
        }

        /// <summary>
        /// Checking validation data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Date1_Validating(object sender, CancelEventArgs e)
        {
            epInput.Clear();
            //if null
            if (form.dtiDate1.AllowEmptyState && form.dtiDate1.ValueObject == null)
            {
                //do nothing
            }
            else if (form.dtiDate1.ValueObject != null && MaxDate.HasValue && MaxDate.Value < (DateTime)form.dtiDate1.ValueObject)
            {
                // Message d'erreur
                epInput.SetError(form.dtiDate1, Traduction.TradWord("La date/heure saisie est supérieure à la date/heure autorisée."));
                // On mémorise les mauvais contrôles
                e.Cancel = true;
            }
            else if ((form.dtiDate1.ValueObject != null) && MinDate.HasValue && MinDate.Value > (DateTime)form.dtiDate1.ValueObject)
            {
                // Message d'erreur
                epInput.SetError(form.dtiDate1, Traduction.TradWord("La date/heure saisie est inférieure à la date/heure autorisée."));
                // On mémorise les mauvais contrôles
                e.Cancel = true;
            }
            else if (form.dtiDate1.ValueObject != null && form.dtiDate.ValueObject != null && (DateTime)form.dtiDate.ValueObject > (DateTime)form.dtiDate1.ValueObject)
            {
                // Message d'erreur
                epInput.SetError(form.dtiDate1, Traduction.TradWord("La date de fin ne peut être inférieure à la date de début"));
                // On mémorise les mauvais contrôles
                e.Cancel = true;
            }
            AnalyseErrorNiveau();
        }
        public void SetMessage(string text)
        {
            form.wbMessage.Text = text;
        }

        #region Public enum
        /// <summary>
        /// Input mode
        /// </summary>
        public enum InputMode
        {
            /// <summary>
            /// Collaborator input only his starting date
            /// </summary>
            StartAttendance,
            /// <summary>
            /// Collaborator input start end end date
            /// </summary>
            FullAttendance
        }
        #endregion
    }
}
