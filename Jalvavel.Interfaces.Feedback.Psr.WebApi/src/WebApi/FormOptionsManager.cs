/*
 * Drives FormOptions through the base options-manager flow. The constructor points the form's
 * binding source at the given PsrWebApiOptions, so check-box edits write straight into that
 * object, and selects the Options tab. HandleEvents and UnhandleEvents attach and detach the
 * export-button click, which opens a nested export-options dialog. Accept reaches the base only
 * when Verify returns true.
 */
using System;
using System.Windows.Forms;

using Jalvavel.Psr;
using NormeLin.Base;
using Jalvavel.Forms;
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Feedback.Psr.Export;

namespace Jalvavel.Interfaces.Feedback.Psr.WebApi
{
    public class FormOptionsManager : FormBaseOptionsManager<FormOptions>
    {
        private bool isReadOnly;
        private PsrWebApiOptions exportOptions;
        public FormOptionsManager(PsrWebApiOptions options, bool isReadOnly) : base(isReadOnly)
        {
            this.isReadOnly = isReadOnly;
            exportOptions = options;
            // Binding to the caller's instance means edits change it immediately, before Accept
            // runs.
            Form.bsOptions.DataSource = exportOptions;
            Form.ts.SelectedTab = Form.tiOptions;
        }

        private void BtnExportOptionsClick(object sender, EventArgs e)
        {
            // The nested dialog edits the same ExportOptions sub-object with the same read-only
            // flag, and the using block disposes it once the modal dialog closes.
            using (FormExportOptionsManager form = new FormExportOptionsManager(exportOptions.ExportOptions, isReadOnly))
            {
                form.Load();
                form.ShowDialog();
            }
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnExportOptions.Click += BtnExportOptionsClick;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnExportOptions.Click -= BtnExportOptionsClick;
        }

        protected override void Accept()
        {
            if (Verify())
            {
                base.Accept();
            }
        }

        /// <summary>
        /// Returns true here, so Accept always proceeds unless a subclass overrides this check.
        /// </summary>
        protected virtual bool Verify()
        {
            return true;
        }
    }
}
