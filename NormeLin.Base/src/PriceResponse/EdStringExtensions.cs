namespace NormeLin.Base
{
    /// <summary>
    /// The piece the column names of the price tables are read through (PriceResponse,
    /// PurchaseRequest, PriceEnquirySupplier). Like the one-letter pieces of the hidden-strings
    /// runtime it decodes nothing: it hands the name on unchanged.
    /// </summary>
    internal static class EdStringExtensions
    {
        public static string ToEdString(this string value) => value;
    }
}
