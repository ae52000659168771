using System;

namespace Jalvavel.Edition
{
    /// <summary>
    /// A barcode source initializer that ReportTableLoader reads its default source and criteria table from. No part holds
    /// it and nothing shows its values, so each member throws when it is reached.
    /// </summary>
    internal static class SourceInitializer
    {
        internal static string ScanDefaultAutoValue => throw new NotSupportedException("SourceInitializer.ScanDefaultAutoValue: its body did not come with the commit");

        internal static string ScanDefaultAutoDescription => throw new NotSupportedException("SourceInitializer.ScanDefaultAutoDescription: its body did not come with the commit");
    }
}
