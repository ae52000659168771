using System;
using System.Collections.Generic;

namespace NormeLin.Plm.Neststk
{
    /// <summary>
    /// Kind of a nesting stock row (NST_TYPE) the stock queries of Neststk_Factory compare; the values are chosen.
    /// </summary>
    public enum StockKind
    {
        Piece = 0,
        Raboutage = 1,
        Chute = 2
    }

    /// <summary>
    /// Drawing states of a nesting (STATUS_KEY) the stock queries test; the values are chosen.
    /// </summary>
    public enum StatusCode
    {
        DrawReady = 0,
        DrawEnd = 1
    }

    /// <summary>
    /// Keys of the data properties (DPA_DATAPROPERTY.DPA_KEY) the stock file path query joins; the values are chosen.
    /// </summary>
    internal static class DataProperty
    {
        public const int LocalPath = 1;
        public const int NetServer = 2;
    }

    /// <summary>
    /// Display unit setting of the nesting stock table; the row shows its own unit only for this one (value chosen).
    /// </summary>
    public enum SpNestingStockDisplayUnit
    {
        ByNestingStockDisplayUnit = 0
    }

    /// <summary>
    /// Volume type of a nesting stock row (NST_TYP); the value is chosen.
    /// </summary>
    public enum NestTypeVolume
    {
        Block = 0
    }

    public static partial class Neststk_Factory
    {
        // The stock types counted as offcuts (NST_TYP, as 082's PlateOffcutsChecker reads it: a StockType[]); the body did not come
        // with the commit: the stock types named offcut ("chute") and the plate offcut kinds this tree's offcut import writes
        // (Remnant, Scrap; NestkImpToNestDorrevik tests the same two).
        public static ValvoNia.Base.Enums.StockType[] GetOffcutTypes() => new[]
        {
            ValvoNia.Base.Enums.StockType.Chute_stock, ValvoNia.Base.Enums.StockType.Stock_chute_affaire,
            ValvoNia.Base.Enums.StockType.Chute_Option, ValvoNia.Base.Enums.StockType.Stock_chute_plan,
            ValvoNia.Base.Enums.StockType.Remnant, ValvoNia.Base.Enums.StockType.Scrap
        };

        // The plate offcuts whose stock type is wrong, each with its right type in an extra column (082's PlateOffcutsChecker
        // reads it under a hidden name). Nothing in the tree shows the query or that column's name.
        public static Neststk_Table GetAllPlateOffcutsIncorrectStatus(int cpyId) =>
            throw new NotSupportedException("Neststk_Factory.GetAllPlateOffcutsIncorrectStatus: its query is in no part");
    }
}
