// Classes that FormSelectFlatStdSolutionManager names and that no part holds, written from its calls only.
using System;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    /// <summary>
    /// Event args of another version's part-resource assignment; the solution dialog reads only the name it gives
    /// the temporary part row whose graphics preview each candidate.
    /// </summary>
    public class AssignResourcePartEventArgs : EventArgs
    {
        /// <summary>Name of a temporary part row that is never saved; the value is chosen: no piece shows it.</summary>
        public const string DefaultPartName = "PART";
    }
}

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// The cutting sheet (ElnoRa.FicheDebit of another version) that a double-click on a part preview opens (the part
    /// screen's revisions, the flat-standard solution dialog): in no part.
    /// </summary>
    internal static class FicheDebit
    {
        public static void Show(string camFilePath)
        {
            throw new NotSupportedException("FicheDebit.Show: the cutting sheet did not come with the commit");
        }
    }
}
