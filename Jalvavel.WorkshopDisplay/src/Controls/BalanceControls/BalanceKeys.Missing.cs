using System;

namespace Jalvavel.WorkshopDisplay.Controls.BalanceControls
{
    // Key classes of another version that the balance charts read their texts, filters and columns with; no part holds
    // them. Where a piece shows a value it is given; the others throw, as nothing shows them.

    internal static class PlmConstants
    {
        internal const string WhiteSpace = " ";
    }

    internal static class ParamKeys
    {
        internal static string FilterTag => throw new NotSupportedException("ParamKeys.FilterTag: the in-production balance's row filter is in no part");
        internal static string TimeFilterEnd => throw new NotSupportedException("ParamKeys.TimeFilterEnd: the in-production balance's row filter is in no part");
    }

    internal static class MfgKeys
    {
        internal static string Produced => throw new NotSupportedException("MfgKeys.Produced: the production balance's title is in no part");
        internal static string GlobalCapital => throw new NotSupportedException("MfgKeys.GlobalCapital: the production balance's title is in no part");
    }

    internal static class AnalysisLoaderKeys
    {
        internal static string CompletelyProduced => throw new NotSupportedException("AnalysisLoaderKeys.CompletelyProduced: the slice's text is in no part");
        internal static string NotYetProduced => throw new NotSupportedException("AnalysisLoaderKeys.NotYetProduced: the slice's text is in no part");
        internal static string ProductivityColumn => throw new NotSupportedException("AnalysisLoaderKeys.ProductivityColumn: the column is in no part");
        internal static string WorkloadCountColumn => throw new NotSupportedException("AnalysisLoaderKeys.WorkloadCountColumn: the column is in no part");
    }

    internal static class GlobalKeys
    {
        // BilanProductionLoader (082) labels its rows in this column.
        internal const string CompletelyProducedColumn = "Production";
        internal static string NotYetProducedColumn => throw new NotSupportedException("GlobalKeys.NotYetProducedColumn: the key is in no part");
        internal static string SigmaColumn => throw new NotSupportedException("GlobalKeys.SigmaColumn: the column is in no part");
        internal static string CountColumn => throw new NotSupportedException("GlobalKeys.CountColumn: the column is in no part");
    }
}
