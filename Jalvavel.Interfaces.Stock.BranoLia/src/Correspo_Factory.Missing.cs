using System;

namespace Jalvavel.Interfaces.Stock.BranoLia
{
    // The filters the correspondence screen puts on the correspondence table (another version's members).
    public static partial class Correspo_Factory
    {
        // Import and export: the correspondences that have no product yet (chosen: the product column of Correspo_Row.CLEPRODUITS).
        public const string filterCleProd = LiaisonStock_Factory.fieldCodeStock + " IS NULL";
        // Selection with no product key: the correspondences with no key (chosen: the key column of Correspo_Row.CLEPRODSP).
        public const string filterCleProdSP_null = LiaisonStock_Factory.fieldCodeSpc + " IS NULL";

        // Selection: the filter the product key is appended to; nothing shows how the key follows it.
        public static string filterCleProdSP => throw new NotSupportedException("Correspo_Factory.filterCleProdSP: its text did not come with the commit");
    }
}
