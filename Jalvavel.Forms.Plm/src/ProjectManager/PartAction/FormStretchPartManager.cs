/*
 * Runs a modal dialog for entering how far a part is stretched. The constructor builds a
 * FormStretchPresenterView from the part's length, gives the three length boxes the same unit and
 * binds the form to that view. The OK, Cancel and Escape handlers only set DialogResult, and
 * Escape goes through the Cancel button's handler. After the dialog closes, the caller reads
 * StretchOption, which is built from the length the user last entered.
 */
using System;
using ValvoNia.UI;
using Jalvavel.Forms.Base;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public sealed class FormStretchPartManager : FormBaseDialogManager<FormStretchPart>
    {
        #region Properties

        /// <summary>
        /// A new options object is built on each read from the view's current StretchLength, so it
        /// reflects edits up to the moment it is read.
        /// </summary>
        public Jalvavel.Processes.Plm.PartAction.Actions.StretchPartAction.StretchOptions StretchOption
        {
            get
            {
                return new Jalvavel.Processes.Plm.PartAction.Actions.StretchPartAction.StretchOptions
                {
                    StretchLength = _presenterView.StretchLength
                };
            }
        }

        private FormStretchPresenterView _presenterView;

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Only zero is rejected; a negative length passes.
        /// </summary>
        public FormStretchPartManager(double partLength, ValvoNia.Base.Enums.Unite unit)
        {
            if (partLength == 0) { throw new ArgumentOutOfRangeException(nameof(partLength)); }

            _presenterView = new FormStretchPresenterView(partLength);
            Form.tbmFinalLength.SP_Unite = unit;
            Form.tbmInitialLength.SP_Unite = unit;
            Form.tbmStretchLength.SP_Unite = unit;

            // The binding source is set last, so the units above are in place when the bound
            // values are first shown.
            Form.bsPresenterView.DataSource = _presenterView;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnCancel.Click += BtnCancelClick;
            Form.btnOk.Click += BtnOkClick;
            Form.KeyDown += FormKeyDown;
            Form.Shown += FormShown;
        }
        private void FormShown(object sender, EventArgs e)
        {
            // If Focus() fails, setting ActiveControl still makes the stretch box the first to
            // take input.
            if (!Form.tbmStretchLength.Focus())
            {
                Form.ActiveControl = Form.tbmStretchLength;
            }
        }

        /// <summary>
        /// Removes each handler that HandleEvents attached.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.btnCancel.Click -= BtnCancelClick;
            Form.KeyDown -= FormKeyDown;
            Form.btnOk.Click -= BtnOkClick;
            Form.Shown -= FormShown;
        }

        protected override void Trad()
        {
            base.Trad();
            Form.Text = ValvoNia.Base.Traduction.TradWord(Form.Text);
        }
        #endregion Constructor

        #region Events

        private void FormKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                // Going through the Cancel button's click means Escape is logged and closes the
                // dialog in the same way as a mouse click.
                Form.btnCancel.RaiseClick();
            }
        }


        private void BtnOkClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnOk);
            // On a modal form, setting DialogResult closes the dialog and becomes ShowDialog's
            // return value.
            Form.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnCancel);
            Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        #endregion
    }
}
