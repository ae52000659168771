/*
 * Form for editing import options; the manager binds one ImportOptions instance to it, so the
 * form's text boxes edit that object's properties.
 */
namespace Jalvavel.Interfaces.Dalsanix.StockImport
{
    public partial class FormImportOptions : Forms.Data.Link.FormBaseImportOptions
    {
        public FormImportOptions()
        {
            InitializeComponent();
        }
    }

    public class FormImportOptionsManager : Forms.Data.Link.FormBaseOptionsManager<FormImportOptions>
    {
        ImportOptions importOptions;
	public FormImportOptionsManager(ImportOptions options, bool isReadOnly) : base (isReadOnly)
	{
            importOptions = options;
            // Setting the binding source to this instance makes the text boxes show and write its
            // values.
            Form.bsOptions.DataSource = importOptions;
	}
    }
}
