using System.ComponentModel;

namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// Description holds the one-letter code; Input is zero and so the default.
    /// </summary>
    public enum StockMovementType
    {
        [Description("I")]
        Input,

        [Description("O")]
        Output,
    }
}
