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
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        Add = 2,
        Remove = 3,
        Destock = 4,
        Incoming = 5,
        Outgoing = 6,
        Modification = 7,
        Entree = 8,
        // Another version's names of Input and Output (Jalvavel.Logic's StockMovementRepository).
        IN = Input,
        OUT = Output,
        // Another version's name of Output (Jalvavel.Logic's ShipmentService).
        Exit = Output,
        // Other-version members that Jalvavel.Logic's import/export data services name; own values (chosen).
        None = 9
    }
}
