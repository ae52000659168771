using System;

namespace Jalvavel.Interfaces.Cymerel.StockBrowse
{
    /// <summary>
    /// The texts of the stock browse import (its name, its messages, the cache file name and the table and column names of
    /// its cache data set). The string class did not come with the commit: the name, title and message each their own name
    /// in words (chosen); the file, table and column names throw.
    /// </summary>
    internal static class CymerelStrings
    {
        internal static string ConfigFileName => throw new NotSupportedException("CymerelStrings.ConfigFileName: its text did not come with the commit");
        internal static string ConfigTableInfo => throw new NotSupportedException("CymerelStrings.ConfigTableInfo: its text did not come with the commit");
        internal static string ConfigTableInfoCreationDate => throw new NotSupportedException("CymerelStrings.ConfigTableInfoCreationDate: its text did not come with the commit");
        internal static string ConfigTableInfoRelease => throw new NotSupportedException("CymerelStrings.ConfigTableInfoRelease: its text did not come with the commit");
        internal static string ConfigTableRoot => throw new NotSupportedException("CymerelStrings.ConfigTableRoot: its text did not come with the commit");
        internal static string StockBrowseAs_Name => "Cymerel stock browse";
        internal static string Table_InventaireCabinet => throw new NotSupportedException("CymerelStrings.Table_InventaireCabinet: its text did not come with the commit");
        internal static string Table_InventaireDistributor => throw new NotSupportedException("CymerelStrings.Table_InventaireDistributor: its text did not come with the commit");
        internal static string Table_InventaireHeat => throw new NotSupportedException("CymerelStrings.Table_InventaireHeat: its text did not come with the commit");
        internal static string Table_InventaireId => throw new NotSupportedException("CymerelStrings.Table_InventaireId: its text did not come with the commit");
        internal static string Table_InventaireInspectionNo => throw new NotSupportedException("CymerelStrings.Table_InventaireInspectionNo: its text did not come with the commit");
        internal static string Table_InventaireLength => throw new NotSupportedException("CymerelStrings.Table_InventaireLength: its text did not come with the commit");
        internal static string Table_InventaireMarket => throw new NotSupportedException("CymerelStrings.Table_InventaireMarket: its text did not come with the commit");
        internal static string Table_InventaireMillNo => throw new NotSupportedException("CymerelStrings.Table_InventaireMillNo: its text did not come with the commit");
        internal static string Table_InventaireName => throw new NotSupportedException("CymerelStrings.Table_InventaireName: its text did not come with the commit");
        internal static string Table_InventaireOriginal => throw new NotSupportedException("CymerelStrings.Table_InventaireOriginal: its text did not come with the commit");
        internal static string Table_InventaireProfile => throw new NotSupportedException("CymerelStrings.Table_InventaireProfile: its text did not come with the commit");
        internal static string Table_InventaireQuantity => throw new NotSupportedException("CymerelStrings.Table_InventaireQuantity: its text did not come with the commit");
        internal static string Table_InventaireSlot => throw new NotSupportedException("CymerelStrings.Table_InventaireSlot: its text did not come with the commit");
        internal static string Table_InventaireSteelMill => throw new NotSupportedException("CymerelStrings.Table_InventaireSteelMill: its text did not come with the commit");
        internal static string Table_InventaireSurface => throw new NotSupportedException("CymerelStrings.Table_InventaireSurface: its text did not come with the commit");
        internal static string Table_PlatesCabinet => throw new NotSupportedException("CymerelStrings.Table_PlatesCabinet: its text did not come with the commit");
        internal static string Table_PlatesDepth => throw new NotSupportedException("CymerelStrings.Table_PlatesDepth: its text did not come with the commit");
        internal static string Table_PlatesDistributor => throw new NotSupportedException("CymerelStrings.Table_PlatesDistributor: its text did not come with the commit");
        internal static string Table_PlatesHeat => throw new NotSupportedException("CymerelStrings.Table_PlatesHeat: its text did not come with the commit");
        internal static string Table_PlatesId => throw new NotSupportedException("CymerelStrings.Table_PlatesId: its text did not come with the commit");
        internal static string Table_PlatesInspectionNo => throw new NotSupportedException("CymerelStrings.Table_PlatesInspectionNo: its text did not come with the commit");
        internal static string Table_PlatesLength => throw new NotSupportedException("CymerelStrings.Table_PlatesLength: its text did not come with the commit");
        internal static string Table_PlatesMarket => throw new NotSupportedException("CymerelStrings.Table_PlatesMarket: its text did not come with the commit");
        internal static string Table_PlatesMillNo => throw new NotSupportedException("CymerelStrings.Table_PlatesMillNo: its text did not come with the commit");
        internal static string Table_PlatesName => throw new NotSupportedException("CymerelStrings.Table_PlatesName: its text did not come with the commit");
        internal static string Table_PlatesOriginal => throw new NotSupportedException("CymerelStrings.Table_PlatesOriginal: its text did not come with the commit");
        internal static string Table_PlatesProfile => throw new NotSupportedException("CymerelStrings.Table_PlatesProfile: its text did not come with the commit");
        internal static string Table_PlatesQuantity => throw new NotSupportedException("CymerelStrings.Table_PlatesQuantity: its text did not come with the commit");
        internal static string Table_PlatesSlot => throw new NotSupportedException("CymerelStrings.Table_PlatesSlot: its text did not come with the commit");
        internal static string Table_PlatesSteelMill => throw new NotSupportedException("CymerelStrings.Table_PlatesSteelMill: its text did not come with the commit");
        internal static string Table_PlatesSurface => throw new NotSupportedException("CymerelStrings.Table_PlatesSurface: its text did not come with the commit");
        internal static string Title => "Cymerel";
        internal static string UnregisteredVersion => "This version is not registered";
    }
}
