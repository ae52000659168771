/*
 * Opens the import options form over an ImportOptions instance. The form's binding source is
 * pointed at that instance, and the address column editor's enabled state follows the
 * address-import checkbox, both at construction and on each change.
 */
using System;

namespace Jalvavel.Interfaces.Data.Supplier.Excel.Import
{
    public class FormImportOptionsManager : Jalvavel.Forms.Data.Link.FormBaseOptionsManager<FormImportOptions>
    {
        private ImportOptions _options;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="options">Import options</param>
        /// <param name="isReadOnly">Read-only</param>
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            this._options = options;
            Form.bsOptions.DataSource = this._options;
            // The handler is attached only afterwards, so the state bound from the options is
            // applied here by hand.
            Form.addressExcelColumnSetting.Enabled = Form.chbIsAddressImportEnabled.Checked;
            Form.chbIsAddressImportEnabled.CheckedChanged += chbIsAddressImportEnabled_CheckedChanged;

        }

        private void chbIsAddressImportEnabled_CheckedChanged(object sender, EventArgs e)
        {
            Form.addressExcelColumnSetting.Enabled = Form.chbIsAddressImportEnabled.Checked;

        }
    }
}
