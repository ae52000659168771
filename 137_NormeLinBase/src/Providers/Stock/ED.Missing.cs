using System;

namespace NormeLin.Base.Providers.Stock
{
    /// <summary>
    /// Message texts of the price enquiry and purchase request providers. The resource did not come
    /// with the commit: reading a text throws.
    /// </summary>
    internal static class ED
    {
        internal static class Res
        {
            internal static string CannotFindPriceEnquiryDetailInTable => throw new NotSupportedException("ED.Res.CannotFindPriceEnquiryDetailInTable: its body did not come with the commit");
            internal static string CannotFindPriceEnquiryIdInTable => throw new NotSupportedException("ED.Res.CannotFindPriceEnquiryIdInTable: its body did not come with the commit");
            internal static string CannotFindPurchaseRequestDetailIdInTable => throw new NotSupportedException("ED.Res.CannotFindPurchaseRequestDetailIdInTable: its body did not come with the commit");
            internal static string CannotFindPurchaseRequestIdInTable => throw new NotSupportedException("ED.Res.CannotFindPurchaseRequestIdInTable: its body did not come with the commit");
            internal static string CannotFindRecord => throw new NotSupportedException("ED.Res.CannotFindRecord: its body did not come with the commit");
        }
    }
}
