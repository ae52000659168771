using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    /// <summary>
    /// The translated texts the stock manager names its custom stock fields with (no part holds this class; written from
    /// its callers in SolrozoCamStockManager). Each text is its key word looked up as Traduction.TradWord does (a key word
    /// missing from the dictionary is shown in capitals). The stock manager creates each field with the ASCII form of its
    /// text as key and name, and writes the plate's values by TradField: the same key, so the values land in the fields made.
    /// </summary>
    internal static class TradHelper
    {
        /// <summary>One text: its key word, its translation, and the field key made from it.</summary>
        internal sealed class TradItem
        {
            public TradItem(string key) { Key = key; }

            public string Key { get; }

            public string TradText => Traduction.TradWord(Key);

            public string TradField => TradText.ToASCII();
        }

        /// <summary>The descriptive fields of a stock sheet.</summary>
        internal static class SheetMaterial
        {
            public static TradItem Supplier { get; } = new TradItem("SheetMaterial_Supplier");
            public static TradItem SupplierProd { get; } = new TradItem("SheetMaterial_SupplierProd");
            public static TradItem StorageLocation { get; } = new TradItem("SheetMaterial_StorageLocation");
            public static TradItem Commande { get; } = new TradItem("SheetMaterial_Commande");
            public static TradItem Comment1 { get; } = new TradItem("SheetMaterial_Comment1");
            public static TradItem Comment2 { get; } = new TradItem("SheetMaterial_Comment2");
            public static TradItem Comment3 { get; } = new TradItem("SheetMaterial_Comment3");
            public static TradItem TreatmentName { get; } = new TradItem("SheetMaterial_TreatmentName");
            public static TradItem TYPE_DE_STOCK { get; } = new TradItem("SheetMaterial_TYPE_DE_STOCK");
            public static TradItem Control { get; } = new TradItem("SheetMaterial_Control");
            public static TradItem Priority { get; } = new TradItem("SheetMaterial_Priority");
            public static TradItem MaterialId { get; } = new TradItem("SheetMaterial_MaterialId");
            public static TradItem ProfileId { get; } = new TradItem("SheetMaterial_ProfileId");
            public static TradItem Plateid { get; } = new TradItem("SheetMaterial_Plateid");
            public static TradItem IsBizLength { get; } = new TradItem("SheetMaterial_IsBizLength");
            public static TradItem HeatNumber { get; } = new TradItem("SheetMaterial_HeatNumber");
            public static TradItem CertificateNumber { get; } = new TradItem("SheetMaterial_CertificateNumber");
            public static TradItem RollingNumber { get; } = new TradItem("SheetMaterial_RollingNumber");
            public static TradItem ControlNumber { get; } = new TradItem("SheetMaterial_ControlNumber");
            public static TradItem Casting { get; } = new TradItem("SheetMaterial_Casting");
            public static TradItem HeatNumberProd { get; } = new TradItem("SheetMaterial_HeatNumberProd");
            public static TradItem CertificateNumberProd { get; } = new TradItem("SheetMaterial_CertificateNumberProd");
            public static TradItem RollingNumberProd { get; } = new TradItem("SheetMaterial_RollingNumberProd");
            public static TradItem ControlNumberProd { get; } = new TradItem("SheetMaterial_ControlNumberProd");
            public static TradItem CastingProduction { get; } = new TradItem("SheetMaterial_CastingProduction");
            public static TradItem CustomField { get; } = new TradItem("SheetMaterial_CustomField");
        }

        /// <summary>The stock manager's own field on the sheet table.</summary>
        internal static class StockManager
        {
            public static string CustomerReference => Traduction.TradWord("StockManager_CustomerReference").ToASCII();
        }
    }
}
