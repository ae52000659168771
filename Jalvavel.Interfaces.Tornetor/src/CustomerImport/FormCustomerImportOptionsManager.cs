/*
 * Connects the options form to one CustomerImportOptions instance so the textboxes edit it
 * directly. HandleEvents and UnhandleEvents attach and detach the Reset and Import click handlers
 * as a pair. Reset restores the stored original connection and query. Import asks for
 * confirmation, clears LastRun and starts a CustomerImportObject in a FormProcess.
 */
using System;

using System.Windows.Forms;

using Jalvavel.Processes;

using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Tornetor.CustomerImport
{
    public sealed class FormCustomerImportOptionsManager : FormBaseOptionsManager<FormCustomerImportOptions>
    {
    // Fields
        CustomerImportOptions importOptions;

    // Constructors
        public FormCustomerImportOptionsManager(CustomerImportOptions options, Boolean isReadOnly)
            : base(isReadOnly)
        {
            this.importOptions = options;
            // Replacing the type-only source with the instance makes text edits flow into
            // importOptions through the bindings set up in InitializeComponent.
            this.Form.bsOptions.DataSource = importOptions;
        }

    // Methods
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.btnReset.Click += new EventHandler(this.BtnResetClick);
            this.Form.btnImport.Click += new EventHandler(this.BtnImportClick);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // A new delegate over the same target and method compares equal, so this removes the
            // handler that was added earlier.
            this.Form.btnReset.Click -= new EventHandler(this.BtnResetClick);
            this.Form.btnImport.Click -= new EventHandler(this.BtnImportClick);
        }

        protected override void Trad()
        {
        }

        #region Handlers
        private void BtnResetClick(object sender, EventArgs e)
        {
            this.Form.tbOdbc.Text = importOptions.OdbcConnectionOriginal;
            importOptions.OdbcConnection = importOptions.OdbcConnectionOriginal;
            this.Form.tbOdbcQuery.Text = importOptions.OdbcQueryOriginal;
            importOptions.OdbcQuery = importOptions.OdbcQueryOriginal;
        }

        private void BtnImportClick(object sender, EventArgs e)
        {
            // Button2 (No) is the default, so pressing Enter does not start an import.
            if (MessageBox.Show("Are you sure?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                try
                {
                    // This is set before the arguments are built from importOptions, so the run
                    // sees DateTime.MinValue.
                    importOptions.LastRun = DateTime.MinValue;
                    CustomerImportArgs args = new CustomerImportArgs(importOptions);
                    using (FormProcess fp = new FormProcess(new CustomerImportObject(), false, true, false, false))
                    {
                        fp.RunWorkerAsync(new CustomerImportArgs(importOptions));
                    }
                }
                catch (Exception exception)
                {
                    // Any exception thrown while building or starting the process is shown by its
                    // message only.
                    MessageBox.Show(exception.Message);
                }
            }
        }
        #endregion
    }
}
