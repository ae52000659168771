// The stock-tracking screen's text table Translations (in no part), written from its caller FormStockTrackingManager: no piece gives its texts, each read throws.
using System;

namespace Jalvavel.Forms.Plm.Analysis
{
    internal static class Translations
    {
        internal static string Track => throw new NotSupportedException("Analysis.Translations: no piece gives its texts");
        internal static string LinesWithAnalysis => throw new NotSupportedException("Analysis.Translations: no piece gives its texts");
        internal static string ItemsFormatter => throw new NotSupportedException("Analysis.Translations: no piece gives its texts");
        internal static string ProjectsCount => throw new NotSupportedException("Analysis.Translations: no piece gives its texts");
        internal static string ContractsCount => throw new NotSupportedException("Analysis.Translations: no piece gives its texts");
        internal static string CastingsCount => throw new NotSupportedException("Analysis.Translations: no piece gives its texts");
        internal static string ItemsCount => throw new NotSupportedException("Analysis.Translations: no piece gives its texts");
    }
}
