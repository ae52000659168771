/*
 * Drives the export options dialog so the last ID field can be unlocked. The constructor shows the
 * Edit button only when ValvoNia.Base.Variables.CanEditFeedbackLastId is true. The button's click
 * handler is attached in HandleEvents and detached in UnhandleEvents.
 */
using Jalvavel.Forms;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Model;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Lorbevia.FeedbackExport
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>, SOLVEVANReadOnly
    {
        public FormExportOptionsManager(ExportOptions options, Boolean readOnly)
            : base(options, readOnly)
        {
            this.Form.btnEditLastId.Visible = ValvoNia.Base.Variables.CanEditFeedbackLastId;
        }

        private void BtnEditLastIdClick(object c, EventArgs e)
        {
            // Each click toggles the field, so a second click disables it again.
            this.Form.iiLastId.Enabled = !this.Form.iiLastId.Enabled;
            if (this.Form.iiLastId.Enabled)
            {
                this.Form.iiLastId.Select();
                this.Form.iiLastId.Focus();
            }
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.btnEditLastId.Click += new EventHandler(BtnEditLastIdClick);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // A new delegate for the same target and method is equal to the one added, so this
            // removes the handler that HandleEvents attached.
            this.Form.btnEditLastId.Click -= new EventHandler(BtnEditLastIdClick);
        }

    }
}
