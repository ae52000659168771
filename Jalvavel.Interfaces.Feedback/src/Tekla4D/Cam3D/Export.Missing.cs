using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Feedback.Tekla4D.Cam3D
{
    // The link identifier the export's LinkObjectInfo names; no part holds it (value chosen, distinct among this DLL's feedback exports).
    public static class IndexFeedback
    {
        public enum Index
        {
            Export = 2,
        }
    }

    // The export's options and their screen; no part holds them. Written from the export, the one caller:
    // it reads ExportParts alone and sets it back to true after every load.
    public class ExportOptions : LinkOptions
    {
        public bool ExportParts { get; set; }

        public ExportOptions()
        {
            this.ExportParts = true;
        }
    }

    public sealed class FormExportOptionsManager : FormBaseOptionsManager<FormBaseOptions>
    {
        private ExportOptions options;

        public FormExportOptionsManager(ExportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            this.options = options;
        }
    }
}
