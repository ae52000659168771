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
        // The stock types counted as offcuts by the offcut queries; the body did not come with the commit.
        private static IEnumerable<StockKind> GetOffcutTypes() => throw new NotSupportedException("Neststk_Factory.GetOffcutTypes: its body did not come with the commit");
    }
}
