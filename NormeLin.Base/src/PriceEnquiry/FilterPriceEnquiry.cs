namespace NormeLin.Base.PriceEnquiry
{
    /// <summary>
    /// Names of the SQL parameters the price-enquiry queries take (@Id and @PriceEnquiryNumber are
    /// the ones their WHERE clauses read).
    /// </summary>
    internal static class FilterPriceEnquiry
    {
        public const string idPriceEnquiry = "@Id";
        public const string priceEnquiryNumber = "@PriceEnquiryNumber";
        public const string IdCompany = "@IdCompany";
        public const string IdContract = "@IdContract";
    }
}
