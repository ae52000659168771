namespace Jalvavel.Interfaces.SollaVio.API.FabJob.Import
{
    // Members of the SollaVio job import that its pieces name and no piece declares: written from their callers.
    public partial class Import
    {
        // Set by SetReadOnly; handed to the options screen, which then shows the options without letting them change.
        private bool readOnly;
    }
}
