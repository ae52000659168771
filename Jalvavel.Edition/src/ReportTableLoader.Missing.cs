// Missing pieces of ReportTableLoader: the calling context's parameter names that the PLM main window (184's SelbeRelPlm)
// reads to choose a capture manager; no part shows their texts, so they throw.
using System;

namespace Jalvavel.Edition
{
    public partial class ReportTableLoader
    {
        public static string KeyForWwDrawing => throw new NotImplementedException("ReportTableLoader.KeyForWwDrawing did not come with the commit.");
        public static string KeyForFabjob => throw new NotImplementedException("ReportTableLoader.KeyForFabjob did not come with the commit.");
        public static string KeyForNestingMonitor => throw new NotImplementedException("ReportTableLoader.KeyForNestingMonitor did not come with the commit.");
    }
}
