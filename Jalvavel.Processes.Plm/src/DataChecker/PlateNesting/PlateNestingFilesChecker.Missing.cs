// Missing pieces of PlateNestingFilesChecker: the result-file name marks of the plate nesting engine and the user-action log
// label, whose values did not come with the commit. Each is its own name (chosen): the result steps group the files before
// the mark (a name without it falls in the group the checker leaves alone), and a log named with the label is kept.
namespace Jalvavel.Processes.Plm.DataChecker.PlateNesting
{
    public partial class PlateNestingFilesChecker
    {
        private const string ResultPostSuffix = "ResultPostSuffix";

        private const string LabelSuffix = "LabelSuffix";
    }

    internal static class ActionScriptTools
    {
        internal const string uaLogLabel = "uaLogLabel";
    }
}
