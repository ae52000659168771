// The inventory grid's text table Jalvavel.Inventory.Output (another version's Jalvavel.Inventory module, in no part), written from its caller BuildInventoryColumns.Inventory: no piece gives its texts, each read throws.
using System;

namespace Jalvavel.Inventory
{
    internal static class Output
    {
        internal static string tbxInventoryName => throw new NotSupportedException("Jalvavel.Inventory.Output: no piece gives its texts");
        internal static string tbxInventoryTlkt => throw new NotSupportedException("Jalvavel.Inventory.Output: no piece gives its texts");
        internal static string tbxOutputDestinationName => throw new NotSupportedException("Jalvavel.Inventory.Output: no piece gives its texts");
    }
}
