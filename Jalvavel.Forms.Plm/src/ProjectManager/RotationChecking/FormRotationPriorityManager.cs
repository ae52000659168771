/*
 * Shows a dialog for editing rotation priority settings for one profile type, tube or angle. The
 * constructor sets which section of the embedded control is visible, and Settings passes straight
 * through to that control, so callers set it before showing the dialog and read it back after OK.
 * The OK and Cancel buttons only set DialogResult, and Escape is routed to Cancel. Handlers are
 * attached in HandleEvents and detached in reverse in UnhandleEvents.
 */
using System;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.UI;
using Jalvavel.Processes.Plm.RotationAnalyse.Settings;
using ValvoNia.Base.Extensions;
using Log = ValvoNia.UI.Log;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.ProjectManager.RotationChecking
{
    public sealed class FormRotationPriorityManager : FormBaseDialogManager<FormRotationPriority>
    {
        #region Fields

        /// <summary>
        /// Fixed by the constructor and only read there.
        /// </summary>
        private ProfileType _profileType;

        #endregion

        #region Properties

        /// <summary>
        /// No copy is kept here, so reads always reflect the control's current edits.
        /// </summary>
        public TypeRotationSettings Settings
        {
            get => Form.trpcData.Settings;
            set => Form.trpcData.Settings = value;
        }

        #endregion

        #region Constructor

        public FormRotationPriorityManager(ProfileType profileType)
        {
            _profileType = profileType;

            // Exactly one of the angle and tube sections is shown.
            switch (_profileType)
            {
                case ProfileType.Tube:
                    Form.trpcData.ShowAngle = false;
                    Form.trpcData.ShowTube = true;
                    break;

                case ProfileType.Angle:
                    Form.trpcData.ShowAngle = true;
                    Form.trpcData.ShowTube = false;
                    break;

                default:
                    // Any profile type other than Tube or Angle is rejected.
                    throw new ArgumentOutOfRangeException("profileType");
            }
        }

        #endregion

        #region Methods

        #region Protected

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.KeyDown += Form_KeyDown;
            Form.btnOk.Click += btnOk_Click;
            Form.btnCancel.Click += btnCancel_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.KeyDown -= Form_KeyDown;
            Form.btnCancel.Click -= btnCancel_Click;
            Form.btnOk.Click -= btnOk_Click;
        }

        protected override void Trad()
        {
            base.Trad();
            // The title is translated after the base translation has run.
            Form.Text = Form.Text.TradWord();
        }

        #endregion

        #region Private

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the Cancel button's click, so it logs and sets DialogResult the
            // same way a mouse click does.
            if (e.KeyCode == Keys.Escape)
                Form.btnCancel.RaiseClick();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnOk);
            try
            {
                // On a modal WinForms dialog, setting DialogResult closes the form.
                Form.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnCancel);
            try
            {
                Form.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        #endregion

        #endregion
    }
}
