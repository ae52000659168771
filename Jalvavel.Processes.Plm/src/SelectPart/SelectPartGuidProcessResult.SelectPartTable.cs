/*
 * Holds a Select_Part_Table as the result of a select-part process; it is set once in the
 * constructor and read-only afterward.
 */
namespace Jalvavel.Processes.Plm.SelectPart
{
    public class SelectPartGuidProcessResult
    {
        public NormeLin.Plm.Select_Part.Select_Part_Table SelectPartTable { get; }

        public SelectPartGuidProcessResult(NormeLin.Plm.Select_Part.Select_Part_Table selectPartTable)
        {
            SelectPartTable = selectPartTable;
        }
    }
}
