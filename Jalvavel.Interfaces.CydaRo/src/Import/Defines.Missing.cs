// Written from its caller (ImportOptions' defaults); no piece holds it.
namespace Jalvavel.Interfaces.CydaRo
{
    internal static class Defines
    {
        /// <summary>The product-name column proposed by default (chosen: the column after SPML's).</summary>
        public const string FileExcelComNamDefault = "J";

        /// <summary>Joins two columns in the drawing-name default (chosen).</summary>
        public const string SMLSep = "-";
    }
}
