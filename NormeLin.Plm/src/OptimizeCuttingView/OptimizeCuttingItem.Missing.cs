// Members of another version of the cut item, written from their caller (053's plate nesting manager, .ApplyNestings, counts a bar's items
// of one part through GetRowValue(item.NED_ID, OptimizeCuttingItem.Columns.NED_ID)).
using System;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCuttingItem
    {
        /// <summary>Column names of the cut item (the column's own name, chosen).</summary>
        public static class Columns
        {
            public const string NED_ID = "NED_ID";
        }

        // Its work (how the value is read for the named column) is in no piece.
        public object GetRowValue(object value, string columnName) => throw new NotImplementedException("OptimizeCuttingItem.GetRowValue: its work is in no piece");
    }
}
