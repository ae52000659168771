namespace ElnoRa.Data.Alridex
{
    /// <summary>
    /// The field names of another version under which SpMefSummary reads the job summary rows (Ws_Factory.GetMefSummary); in no part.
    /// As the class name says, each is its own name in lower case.
    /// </summary>
    internal static class LowerCaseFields
    {
        internal const string Qty = "qty";
        internal const string TimeForIt = "timeforit";
        internal const string TimeForAllQty = "timeforallqty";
        internal const string AddedTotalQty = "addedtotalqty";
        internal const string AddedTotalRejectedQty = "addedtotalrejectedqty";
        internal const string AddedValidatedQty = "addedvalidatedqty";
    }

    /// <summary>The unit label of another version that SpMefSummary appends to its amounts; in no part.</summary>
    internal static class UnitOfMeasurements
    {
        // chosen: no unit is shown (nothing tells which unit the summary's amounts are in)
        internal const string Unit = "";
    }
}
