namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterSolrozoCamPartCreator : DrafterBasePartCreator
    {
        /// <summary>
        /// Outcome of checking whether a tool search may be launched for a part.
        /// </summary>
        private enum CreateSearchToolResult
        {
            SearchNotAllowed=0,
            ToolPresentWithThicknessRange=1,
            SearchAllowed=2 //La ricerca degli utensili può essere lanciata
        }
    }
}
