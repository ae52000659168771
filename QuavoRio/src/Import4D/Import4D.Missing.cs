namespace QuavoRio.Import4D
{
    internal sealed partial class Import4D
    {
        // The prefix of a TeklaVersion member's name that CheckModel builds from the program version (ExportCAM3D's ModelChecker
        // builds the same name: "Tekla" + the version's digits).
        private const string VERSION = "Tekla";

        // The separators of the tab-separated lines the import writes, and the marks around the lines it adds to the progress
        // window's log; no piece holds them (chosen: tabs, new lines and short plain-text marks).
        private const string TAB = "\t";
        private const string TAB2 = "\t\t";
        private const string LINEJUMP = "\r\n";
        private const string NOESPACE = "";
        private const string ENDCODE = "";
        private const string DOT = ": ";
        private const string HYPHEN = " - ";
        // The model's sub-folder for the planning and feedback environment files (chosen).
        private const string BEL = "4D";
        private const string CROSS = "x ";
        private const string DONE = "";
        private const string FORBIDDEN = "! ";
        private const string ENTIRE = " ...";
        private const string ENTIRECANCELED = " ...";
    }
}
