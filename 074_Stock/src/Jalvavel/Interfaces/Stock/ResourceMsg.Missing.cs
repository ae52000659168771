namespace Jalvavel.Interfaces.Stock
{
    /// <summary>
    /// The texts of the stock interfaces' screens, read by their names from the ResourceMsg resource (whose .resx did not come
    /// with the commit: a read fails until it is there), as 082's PartActionTraductions does.
    /// </summary>
    internal static class ResourceMsg
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Interfaces.Stock.ResourceMsg", typeof(ResourceMsg).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string StockMoviments_Issues => ResourceManager.GetString("StockMoviments_Issues", Culture);

        internal static string WsPort => ResourceManager.GetString("WsPort", Culture);

        internal static string GenericOrganizationCode => ResourceManager.GetString("GenericOrganizationCode", Culture);

        internal static string GenericDivisionCode => ResourceManager.GetString("GenericDivisionCode", Culture);

        internal static string GenericCompanyCode => ResourceManager.GetString("GenericCompanyCode", Culture);
    }
}
