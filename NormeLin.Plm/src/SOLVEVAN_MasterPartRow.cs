/*
 * Row giving a Part_Row, a base object and a nullable quantity, plus a table that indexes such
 * rows by int.
 */
using NormeLin.Plm.Part;

namespace NormeLin.Plm
{
    public interface SOLVEVAN_MasterPartRow
    {
        Part_Row GetPartRow();
        object GetBaseObject();
        int? GetPartQuantity();

    }

    public interface SOLVEVAN_MasterPartTable
    {
        SOLVEVAN_MasterPartRow this[int Index] { get; }
    }
}
