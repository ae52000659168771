// The options screen that the work-order export's ShowDialogOptions opens, which came in no file. The export has
// no settings (its ExportOptions holds none, and its HasOptions says so), so the screen is the plain export options
// dialog of Jalvavel.Forms.Data with its OK and Cancel.
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Job.SollaVio.ExpB
{
    public class FormExportOptionsManager : FormBaseOptionsManager<FormBaseExportOptions>
    {
        public FormExportOptionsManager(ExportOptions options, bool readOnly) : base(readOnly)
        {
        }
    }
}
