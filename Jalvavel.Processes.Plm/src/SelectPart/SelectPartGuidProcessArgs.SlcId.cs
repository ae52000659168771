/*
 * Carries the inputs for a select-part process as read-only values, fixed once in the constructor.
 */
using NormeLin.Plm.Select_Part;

namespace Jalvavel.Processes.Plm.SelectPart;

public class SelectPartGuidProcessArgs
{
    public int SlcId { get; }
    public bool NotInFabjob { get; }
    public Select_Part_Table SelectPartTable { get; }

    /// <summary>
    /// The parameter order is id, table, flag, which differs from the property order.
    /// </summary>
    public SelectPartGuidProcessArgs(int slcId,
        NormeLin.Plm.Select_Part.Select_Part_Table selectPartTable, bool notInFabjob)
    {
        SlcId = slcId;
        NotInFabjob = notInFabjob;
        SelectPartTable = selectPartTable;
    }
}
