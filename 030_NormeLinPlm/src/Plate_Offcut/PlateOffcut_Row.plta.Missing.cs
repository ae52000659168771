// (s35, plta) Columns of another version's plate offcut row that 053's plate nesting manager reads (the offcut's GUID it
// matches a stock row by, its ordered material): no table or query of this tree gives them, so each read throws.
using System;

namespace NormeLin.Plm.Plate_Offcut
{
    public partial class PlateOffcut_Row
    {
        public object NST_GUID => throw new NotSupportedException("column in no part");
        public object PLO_ORDMAT => throw new NotSupportedException("column in no part");
    }
}
