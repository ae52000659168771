namespace NormeLin.Base.Providers.Stock
{
    /// <summary>
    /// Message texts of the price enquiry and purchase request providers, whose resource did not come with the commit:
    /// each its own name in words (chosen); {0} is the id that the provider formats into it.
    /// </summary>
    internal static class ED
    {
        internal static class Res
        {
            internal static string CannotFindPriceEnquiryDetailInTable => "Price enquiry line {0} not found in the table";
            internal static string CannotFindPriceEnquiryIdInTable => "Price enquiry {0} not found in the table";
            internal static string CannotFindPurchaseRequestDetailIdInTable => "Purchase request line {0} not found in the table";
            internal static string CannotFindPurchaseRequestIdInTable => "Purchase request {0} not found in the table";
            internal static string CannotFindRecord => "Record not found";
        }
    }
}
