namespace Jalvavel.Interfaces.Feedback.Fabtrol
{
    public partial class FormFabdetMonitor
    {
        // The title the constructor gives the dialog: the rows the export to FabTrol is about to send (chosen text, the link's name).
        private const string TitleForm = "Export to Fabtrol";
    }
}
