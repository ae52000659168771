using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Zenrera.ImportStock
{
    /// <summary>
    /// Options screen of the stock import (Import.ShowDialogOptions opens it): the folder and the file-name prefix of the
    /// cutting files written when a bar nesting is saved. The screen did not come with the commit; written from its caller
    /// and the options it edits.
    /// </summary>
    public partial class FormImportStockOptions : FormBaseImportOptions
    {
        public FormImportStockOptions()
        {
            InitializeComponent();
        }
    }

    public class FormImportStockOptionsManager : FormBaseOptionsManager<FormImportStockOptions>
    {
        private readonly ImportStockOptions importOptions;

        public FormImportStockOptionsManager(ImportStockOptions options, bool isReadOnly) : base(isReadOnly)
        {
            importOptions = options;
            // The controls edit the caller's options object directly.
            Form.bsOptions.DataSource = importOptions;
        }
    }
}
