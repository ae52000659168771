namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// The table and field names of the engine's stock records that this version's stock manager reads by index and holds no
    /// piece of. At each index the name is the 4.1.0 wrapper's (067) for the same use: the sheets of a stock (_SHEET, with
    /// _STOCK, _MATERIAL, _NAME, _EXTERNAL_ID, SHEET_WIDTH/SHEET_LENGTH, the SLINE_* gaps and details), the quantity record
    /// linked to its sheet (_BARTUBE, with _SHEET, _SHEET_QUANTITY, _SHEET_USED_QUANTITY) and the offcut's fields (_BARTUBE,
    /// _REFERENCE, _TYPE, _OFFCUT_TYPE). Where one index is read on both the sheet and its quantity record (the external id
    /// that SetStockPlates matches on the sheet), it is the sheet's name. The records that depend on an offcut are the 4.1.2
    /// wrapper's (178) _OFFCUT_MASTER. An index that nothing reads holds null.
    /// </summary>
    public partial class SolrozoCamStockManager
    {
        private static readonly string[] tableNames =
        {
            SheetSuffix,        // 0: the sheets of a stock, by its name
            SheetSuffix,        // 1: the stock plates (and the quantity record's link to its sheet)
            null,
            MaterialSuffix,     // 3: the engine's material (and an offcut's link to it)
            BarTubeSuffix,      // 4: the quantity record of a sheet, and the offcuts
            "_OFFCUT_MASTER",   // 5: the records that depend on an offcut (linked through its _BARTUBE field)
            BarTubeSuffix,      // 6: the table of the sheet custom field
        };

        private static readonly string[] tableFieldNames =
        {
            StockSuffix,        // 0: the stock (agi) name of a sheet
            MaterialSuffix,     // 1: the material of a sheet
            BarTubeSuffix,      // 2: the offcut's guid that GetSolrozoCamOffcutEntity searches
            ExternalIdSuffix,   // 3: the external id of a sheet
            ReferenceSuffix,    // 4: the offcut's guid as its reference
            null,
            "_TYPE",            // 6: the sheet type of an offcut
            "_OFFCUT_TYPE",     // 7: the offcut type
        };

        private static readonly string[] stockPlateFieldNames =
        {
            null,
            MaterialSuffix,             // 1
            NameSuffix,                 // 2: the file name of the plate
            ExternalIdSuffix,           // 3
            StockSuffix,                // 4: the stock (agi) name
            "SHEET_WIDTH",              // 5
            "SHEET_LENGTH",             // 6
            null, null, null, null,
            "SLINE_GAP_BOT",            // 11
            "SLINE_GAP_RGHT",           // 12
            "SLINE_GAP_TOP",            // 13
            "SLINE_GAP_LEFT",           // 14
            "SLINE_PROFILE_ID",         // 15
            "SLINE_IS_BIZZ",            // 16
            "SLINE_LOCATION",           // 17
            "SLINE_PRIORITY",           // 18
            "SLINE_TREATMENT_NAME",     // 19
            "SLINE_MATERIAL_NAME",      // 20
            "SLINE_ROLLING_NB",         // 21
            "SLINE_WAREHOUSE",          // 22
            "SLINE_STOCK_TYPE",         // 23
            "SLINE_CASTING",            // 24
            "SLINE_CONTROL_NB",         // 25
            "SLINE_COMMENT_1",          // 26
            "SLINE_ROLLING_NB_PROD",    // 27
            "SLINE_MATERIAL_ID",        // 28
            "SLINE_HEAT_NB",            // 29
            "SLINE_INSPEC_CERT",        // 30
            "SLINE_CUST_FIELD3",        // 31
            "SLINE_SUPPLIER",           // 32
            "SLINE_CONTROL_NB_PROD",    // 33
            "SLINE_COMMANDE",           // 34
            "SLINE_CASTING_PROD",       // 35
            "SLINE_COMMENT_2",          // 36
            "SLINE_SUPPLIER_PROD",      // 37
            "SLINE_INSPEC_CERT_PROD",   // 38
            "SLINE_HEAT_NB_PROD",       // 39
        };

        private static readonly string[] dropFormatFieldNames =
        {
            null,
            SheetSuffix,                // 1: the quantity record's link to its sheet
            null,
            ExternalIdSuffix,           // 3: the plate's external id (read on the sheet as well)
            null,
            "_SHEET_QUANTITY",          // 5
            "_SHEET_USED_QUANTITY",     // 6
        };

        /// <summary>The table an offcut reference (a format to use) is read from: the offcuts' table, tableNames[4].</summary>
        private static class Tables
        {
            internal const string OffCut = BarTubeSuffix;
        }
    }
}
