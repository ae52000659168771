using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Tornetor.FeedbackExport
{
    // The feedback export's options screen; its form (the prefix and ODBC connection fields) did not come with the commit.
    // Written from its one caller, FeedbackExport.ShowDialogOptions: it opens the base feedback export options screen.
    public sealed class FormFeedbackExportOptionsManager : FormBaseFeedbackExportOptionsManager<FormBaseFeedbackExportOptions>
    {
        private FeedbackExportOptions options;

        public FormFeedbackExportOptionsManager(FeedbackExportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            this.options = options;
        }
    }
}
