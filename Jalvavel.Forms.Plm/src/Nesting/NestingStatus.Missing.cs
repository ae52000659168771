// The nesting stock status codes (NestingStatus.ENUM), in no part, written from the stock update (UpdateStockNesting), whose other path writes them as raw codes.
namespace Jalvavel.Forms.Plm.Nesting
{
    internal static class NestingStatus
    {
        /// <summary>
        /// Actuel 5 and Disponible 6 as the raw codes of the other path (NST_COD = 5 AND NST_STA = 6); Brouillon 0 as the
        /// stock flag it resets to 0; NonDisponible chosen 7.
        /// </summary>
        internal enum ENUM
        {
            Brouillon = 0,
            Actuel = 5,
            Disponible = 6,
            NonDisponible = 7,
        }
    }
}
