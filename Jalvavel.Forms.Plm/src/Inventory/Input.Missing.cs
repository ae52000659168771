// The input grid's text table Jalvavel.Inventory.Input (another version's Jalvavel.Inventory module, in no part), written from its caller BuildInventoryColumns.Input: no piece gives its texts, each read throws.
using System;

namespace Jalvavel.Inventory
{
    internal static class Input
    {
        internal static string tbxInventoryPositionName => throw new NotSupportedException("Jalvavel.Inventory.Input: no piece gives its texts");
        internal static string tbxInventoryPositionTlkt => throw new NotSupportedException("Jalvavel.Inventory.Input: no piece gives its texts");
        internal static string tbxTransporterName => throw new NotSupportedException("Jalvavel.Inventory.Input: no piece gives its texts");
        internal static string iiPackagingQuantityName => throw new NotSupportedException("Jalvavel.Inventory.Input: no piece gives its texts");
    }
}
