namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    using System;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using ValvoNia.Base;
    using Jalvavel.Processes.Plm.PartAction.Actions;

    /// <summary>
    /// Drives the shortening dialog in one of two modes, chosen by the constructor used.
    /// </summary>
    public sealed class FormShortenPartManager
        : FormBaseDialogManager<FormShortenPart>
    {
        /// <summary>
        /// Stays true unless the constructor that takes only a unit is used.
        /// </summary>
        internal bool SinglePartMode { get; } = true;

        FormShortenPresenterView presenter;

        /// <param name="unit">
        ///  Unit_Milimeter 	=
        ///  Unit_Centimeter	=
        ///  Unit_Meter		=
        ///  Unit_Inch		=
        ///  Unit_Feet		=
        ///  Unit_Yard		=
        ///
        ///  Valid for TexteBoxMesure</param>
        public FormShortenPartManager(ValvoNia.Base.Enums.Unite unit)
        {
            // In this mode only the length to remove is asked for. The initial and final rows are
            // hidden.
            SinglePartMode = false;
            // A zero part length stands in because no part length is known in this mode.
            presenter = new FormShortenPresenterView(0.0);

            Form.tbmShortenLength.SP_Unite = unit;
            Form.tbmShortenLength.MinimumValue = 0.0;
            // The remaining row moves to the top, and the form shrinks to close the gap left by
            // the hidden rows.
            Form.tbmShortenLength.Top = 20;
            Form.lblShortenLength.Top = 20;
            Form.Height = 160;
            Form.lblInitialLength.Visible = false;
            Form.tbmInitialLength.Visible = false;
            Form.lblFinalLength.Visible = false;
            Form.tbmFinalLength.Visible = false;
            // Assigned last, this replaces the design-time type source, so every binding,
            // including OK's Enabled, reads this presenter.
            Form.bsPresenterView.DataSource = presenter;
        }

        /// <param name="partLength">
        ///  Length of Part to cut.</param>
        /// <param name="unit">
        ///  Unit_Milimeter 	=
        ///  Unit_Centimeter	=
        ///  Unit_Meter		=
        ///  Unit_Inch		=
        ///  Unit_Feet		=
        ///  Unit_Yard		=
        ///
        ///  Valid for TexteBoxMesure</param>
        public FormShortenPartManager(double partLength, ValvoNia.Base.Enums.Unite unit)
        {
            // A zero length is rejected before any control is touched.
            if (partLength == 0.0)
                throw new ArgumentOutOfRangeException("partLength size can't be null");

            presenter = new FormShortenPresenterView(partLength);
            Form.tbmFinalLength.SP_Unite = unit;
            Form.tbmInitialLength.SP_Unite = unit;
            Form.tbmShortenLength.SP_Unite = unit;
            Form.tbmShortenLength.MinimumValue = 0.0;
            // Binding the presenter here feeds all three boxes and OK's Enabled from the given
            // length.
            Form.bsPresenterView.DataSource = presenter;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            // Each handler added here is removed in UnhandleEvents, so both lists must stay in
            // step.
            Form.Shown += OnFormShown;
            Form.btnOk.Click += OnButtonOkClick;
            Form.KeyDown += OnFormKeyDown;
            Form.btnCancel.Click += OnCancelButtonClick;
        }

        void OnFormShown(object sender, EventArgs e)
        {
            // Focus can fail while the form is still settling. Setting ActiveControl still lands
            // the caret in the entry.
            if (Form.tbmShortenLength.Focus() == false)
                Form.ActiveControl = Form.tbmShortenLength;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.KeyDown -= OnFormKeyDown;
            Form.Shown -= OnFormShown;
            Form.btnOk.Click -= OnButtonOkClick;
            Form.btnCancel.Click -= OnCancelButtonClick;
        }

        protected override void Trad()
        {
            base.Trad();
            Form.Text = ValvoNia.Base.Traduction.TradWord(Form.Text);
        }

        /// <summary>
        ///  Occurs when the key escape is down.</summary>
        /// <param name="sender">
        ///  The source of the event.</param>
        /// <param name="e">
        ///  <see cref = "System.Windows.Forms.KeyEventArgs" /> instance 
        ///  containing the event data.</param>
        private void OnFormKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Escape goes through the cancel button, so it is logged and sets Cancel just like a
            // click.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                Form.btnCancel.RaiseClick();
        }

        /// <summary>
        ///  Occurs when [button ok click].</summary>
        /// <param name="sender">
        ///  The source of the event.</param>
        /// <param name="e">
        ///  The <see cref = "System.EventArgs" /> instance containing the event 
        ///  data.</param>
        private void OnButtonOkClick(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(Form.btnOk);
            // Setting DialogResult closes the modal dialog.
            Form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        ///  Called when [cancel button click].</summary>
        /// <param name="sender">
        ///  The source of the event.</param>
        /// <param name="e">
        ///  The <see cref = "System.EventArgs" /> instance containing the event 
        ///  data.</param>
        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(Form.btnCancel);
            Form.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Builds fresh options on each read. Only the entered length is carried.
        /// </summary>
        public global::Jalvavel.Processes.Plm.PartAction.Actions.ShortenPartAction.ShortenOptions ShortenOptions
        => new global::Jalvavel.Processes.Plm.PartAction.Actions.ShortenPartAction.ShortenOptions()
        {
            ShortenLength = presenter.ShortenLength
        };
    }
}
