/*
 * Manages the stock browse options dialog: the constructor points the form's binding source at the
 * given StockBrowseImportOptions so the path text box edits its FilePath, and the "..." button
 * opens a folder browser that starts at the current FilePath.
 */
#region Imports

using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Cymerel.Properties;
using System;
using System.Windows.Forms;
using String = NstJcc.String;

#endregion

namespace Jalvavel.Interfaces.Cymerel.StockBrowse
{
    public sealed class FormBrowseOptionsManager : FormBaseOptionsManager<FormBrowseOptions>
    {
        private readonly StockBrowseImportOptions importOptions;

        public FormBrowseOptionsManager(StockBrowseImportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            this.importOptions = options;
            Form.stockBrowseImportOptionsBindingSource.DataSource = this.importOptions;

        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnSelPath.Click += BtnSelPathClick;

        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.btnSelPath.Click -= BtnSelPathClick;

        }

        private void BtnSelPathClick(object o, EventArgs a)
        {
            // The folder dialog is disposed when the using block ends.
            using (var fdlg = new FolderBrowserDialog())
            {
                fdlg.SelectedPath = importOptions.FilePath;
                if (fdlg.ShowDialog() == DialogResult.OK)
                {
                    string selpath = fdlg.SelectedPath;
                    Form.tbPath.Text = selpath;
                    // Both the text box and the options object are written directly, so FilePath
                    // holds the choice without waiting on the binding; cancelling the folder
                    // dialog leaves both unchanged.
                    importOptions.FilePath = selpath;
                }
            }
        }
    }
}
