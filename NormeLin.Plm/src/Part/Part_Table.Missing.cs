// Another version's member of the parts table, written from its caller (053's linear nesting manager matches a tube material by
// the material of the parts it loaded by id): no piece shows which row's material the table gives, so reading it throws.
using System;

namespace NormeLin.Plm.Part
{
    public partial class Part_Table
    {
        public object MAT_ID => throw new NotSupportedException("Part_Table.MAT_ID: a table's material is in no part");
    }
}
