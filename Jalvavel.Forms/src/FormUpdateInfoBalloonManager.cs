// Written for this commit: the manager of FormUpdateInfoBalloon, which no part holds, with the members that
// UpdateChecker calls (UpdateLabel, CloseAction); its buttons tell which action closed the balloon.
using System;

namespace Jalvavel.Forms
{
    public class FormUpdateInfoBalloonManager : FormInfoBalloonManager<FormUpdateInfoBalloon>
    {
        /// <summary>
        /// The message of the balloon (its main label).
        /// </summary>
        public string UpdateLabel
        {
            get { return Form.lblMainMessage.Text; }
            set { Form.lblMainMessage.Text = value; }
        }

        /// <summary>
        /// The button that closed the balloon: Download or Postpon; Any when it closed otherwise.
        /// </summary>
        public UpdateDialogResult CloseAction { get; private set; } = UpdateDialogResult.Any;

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnDownload.Click += OnbtnDownload_Click;
            Form.btnPostpon.Click += OnbtnPostpon_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnDownload.Click -= OnbtnDownload_Click;
            Form.btnPostpon.Click -= OnbtnPostpon_Click;
        }

        private void OnbtnDownload_Click(object sender, EventArgs e)
        {
            CloseAction = UpdateDialogResult.Download;
            CloseBalloon();
        }

        private void OnbtnPostpon_Click(object sender, EventArgs e)
        {
            CloseAction = UpdateDialogResult.Postpon;
            CloseBalloon();
        }
    }
}
