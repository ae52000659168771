/*
 * Connects the import options dialog to an existing ImportOptions object: the constructor points
 * the form's binding source and DSTV control at that object and its DstvOptions, then selects the
 * General tab first.
 */
using DevComponents.DotNetBar;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Feedback.Ixnolio.Import
{
    public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>
    {
        private readonly ImportOptions optionManager;
        public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base(isReadOnly)
        {
            optionManager = options;
            Form.bsOptions.DataSource = optionManager;
            Form.dstvOptionsControl.DstvOptions = options.DstvOptions;
            Form.tsGeneral.SelectedTab = Form.tiGeneral;
        }
    }
}
