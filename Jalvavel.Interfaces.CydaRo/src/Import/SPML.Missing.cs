// Written from its caller (ImportOptions' defaults); no piece holds it.
namespace Jalvavel.Interfaces.CydaRo
{
    /// <summary>
    /// The sheet columns ImportOptions proposes by default. ImportOptions.IsXlsField takes a column as one letter;
    /// nothing in the commit shows which letter each one is, so they are chosen, in the order ImportOptions names them.
    /// </summary>
    internal static class SPML
    {
        public const string IncNum = "A";
        public const string Des = "B";
        public const string No = "C";
        public const string Dis = "D";
        public const string Qty = "E";
        public const string Len = "F";
        public const string Wth = "G";
        public const string Src = "H";
        public const string Mrk = "I";
    }
}
