namespace Jalvavel.Interfaces.Cymerel.Export
{
    public sealed partial class FormExportOptionsManager
    {
        /// <summary>
        /// The caption of the resend button's message boxes; the piece that held its text did not come with the commit: its
        /// name in words (chosen).
        /// </summary>
        private string Header => "Export options";
    }
}
