// Neststk_Row (s35, pltc): another version's column of the nesting stock row that 053's plate nesting manager (.27) matches an
// offcut by, written from that caller: no query or table of this version gives it, so reading it throws.
namespace NormeLin.Plm.Neststk
{
    public partial class Neststk_Row
    {
        public object NST_YPOS => throw new System.NotSupportedException("column in no part");
    }
}
