using System;

namespace Jalvavel.Edition
{
    /// <summary>
    /// A barcode source initializer that ReportTableLoader reads its default source and criteria table from. No part holds
    /// it and nothing shows its values, so each member throws when it is reached.
    /// </summary>
    internal static class PlmEditionSourceInitializer1
    {
        internal static string CriteriaAssociatedTable => throw new NotSupportedException("PlmEditionSourceInitializer1.CriteriaAssociatedTable: its body did not come with the commit");

        internal static string CriteriaAssociatedTableDescription => throw new NotSupportedException("PlmEditionSourceInitializer1.CriteriaAssociatedTableDescription: its body did not come with the commit");
    }
}
