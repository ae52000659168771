/*
 * Drives the export options dialog: it binds an ExportOptions object to the form and switches
 * which connection fields can be edited, depending on the use-file checkbox. The constructor binds
 * the data and then runs PopulateControls, so the starting enabled state matches the checkbox. The
 * checkbox handler, attached and detached through the base event overrides, reruns it on every
 * change. In file mode, Accept goes on only when the path is non-empty and can be created as a
 * directory.
 */
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;
using System;
using System.IO;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Stock.ExportStockCloud
{
    public sealed class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        ExportOptions _options;

        public FormExportOptionsManager(ExportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            _options = options;

            Form.exportOptionsBindingSource.DataSource = _options;

            PopulateControls();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.chUseFile.CheckedChanged += chUseFile_CheckedChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.chUseFile.CheckedChanged -= chUseFile_CheckedChanged;
        }

        protected override void Accept()
        {

            if (_options.UseFileConnection)
            {
                try
                {
                    if (String.IsNullOrEmpty(_options.FilePath))
                        throw (new Exception());
                    // An empty path is thrown into the same catch, so it gets the same error as a
                    // failed creation; an existing directory passes.
                    System.IO.Directory.CreateDirectory(_options.FilePath);
                }
                catch
                {
                    MessageBox.Show(Traduction.TradWord("Inspect.Option.PathNotCorrect"),
                        Traduction.TradWord("Inspect.Option.PathTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning here skips base.Accept, so acceptance does not go ahead.
                    return;
                }
            }
            base.Accept();
        }

        private void chUseFile_CheckedChanged(object sender, EventArgs e)
        {
            PopulateControls();
        }

        private void PopulateControls()
        {
            // The HTTP fields are enabled only when the checkbox is cleared, and the file path
            // fields only when it is checked.
            Form.lblHttpAddress.Enabled = !Form.chUseFile.Checked;
            Form.tbHttpAddress.Enabled = !Form.chUseFile.Checked;
            Form.lblUserName.Enabled = !Form.chUseFile.Checked;
            Form.tbUserName.Enabled = !Form.chUseFile.Checked;
            Form.lblPwd.Enabled = !Form.chUseFile.Checked;
            Form.tbPwd.Enabled = !Form.chUseFile.Checked;


            Form.lblFilePath.Enabled = Form.chUseFile.Checked;
            Form.tbFilePath.Enabled = Form.chUseFile.Checked;

            if (Form.chUseFile.Checked == true)
                Form.grpUrl.Text = Traduction.TradWord("Inspect.Export.FileContainer");
            else
                Form.grpUrl.Text = Traduction.TradWord("Inspect.Export.UrlContainer");
        }
    }
}
