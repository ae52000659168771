// EnumGridContext: the grids' translation contexts that 053's workload sequencing designer sets (SP_DataGridView.TradContext, an int here), in no part; written from its callers.
namespace ElnoRa
{
    public static class EnumGridContext
    {
        /// <summary>The plain translation context, 0 (chosen: the value SP_DataGridView's own designer gives its grid).</summary>
        public const int Tradionnel = 0;
    }
}
