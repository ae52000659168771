namespace Jalvavel.Processes.Plm
{
    /// <summary>
    /// Written piece (in no part; its namespace is 082's, whose root file list is shared, so it stands in 085, its only user): the common barcode settings that the workshop assistant's barcode extensions (085's
    /// Extension: the tracking-id and stock-movement codes) split on. The separator's value did not come: "-" is chosen (no
    /// base-36 digit).
    /// </summary>
    internal static class SpCommonProcess
    {
        public const string BARCODE_INFOS_SEPARATOR = "-";
    }
}
