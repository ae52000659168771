namespace Jalvavel.Interfaces.Stock
{
    /// <summary>
    /// The export options' labels, by their names in the ResourceMsg resource (whose .resx did not come with the
    /// commit): each its own name in words (chosen).
    /// </summary>
    internal static class ResourceMsg
    {
        internal static string StockMoviments_Issues => "Stock movements: issues";

        internal static string WsPort => "Web service port";

        internal static string GenericOrganizationCode => "Generic organization code";

        internal static string GenericDivisionCode => "Generic division code";

        internal static string GenericCompanyCode => "Generic company code";
    }
}
