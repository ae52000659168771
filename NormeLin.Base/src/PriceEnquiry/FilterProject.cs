namespace NormeLin.Base.PriceEnquiry
{
    /// <summary>
    /// Name of the project SQL parameter the price-enquiry queries take.
    /// </summary>
    internal static class FilterProject
    {
        public const string idProject = "@IdProject";
    }
}
