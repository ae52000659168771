// The project import's options screen (FormImportOptionsManager.CreateForm), which no part holds: written as the job
// export's FormExportOptions, on this part's options screen (connection, nibbling), with the import icon.
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Alnelix.ProjectImport
{
    public class FormImportOptions : Base.FormBaseOptions
    {
        public FormImportOptions()
        {
            Icon = LinkResources.link_import;
        }
    }
}
