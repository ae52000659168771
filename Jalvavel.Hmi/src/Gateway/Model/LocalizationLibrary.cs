using System;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Localization keys of the gateway's nesting attributes (LinearNesting finds its lengths, cuts and symmetry
    /// flags by them). Written here: the class did not come with the commit, nor did the key texts.
    /// </summary>
    public static class LocalizationLibrary
    {
        public static string StockLength => throw new NotSupportedException("LocalizationLibrary.StockLength: its value did not come with the commit");
        public static string PartLength => throw new NotSupportedException("LocalizationLibrary.PartLength: its value did not come with the commit");
        public static string TotalLength => throw new NotSupportedException("LocalizationLibrary.TotalLength: its value did not come with the commit");
        public static string InitialCut => throw new NotSupportedException("LocalizationLibrary.InitialCut: its value did not come with the commit");
        public static string EndCut => throw new NotSupportedException("LocalizationLibrary.EndCut: its value did not come with the commit");
        public static string Blade => throw new NotSupportedException("LocalizationLibrary.Blade: its value did not come with the commit");
        public static string CutDistance => throw new NotSupportedException("LocalizationLibrary.CutDistance: its value did not come with the commit");
        public static string Remainder => throw new NotSupportedException("LocalizationLibrary.Remainder: its value did not come with the commit");
        public static string IsFlatSymmetry => throw new NotSupportedException("LocalizationLibrary.IsFlatSymmetry: its value did not come with the commit");
        public static string IsFlangeSymmetry => throw new NotSupportedException("LocalizationLibrary.IsFlangeSymmetry: its value did not come with the commit");
    }
}
