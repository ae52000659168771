namespace System.Resources
{
    /// <summary>
    /// The strongly typed texts of another version (System.Resources.Controls) whose titles the stock filter selectors show. Their
    /// resource file did not come with the commit: each text is read from the resource of that name, which fails at run time.
    /// </summary>
    internal static class Controls
    {
        private static ResourceManager resourceManager;

        private static ResourceManager ResourceManager =>
            resourceManager ??= new ResourceManager("System.Resources.Controls", typeof(Controls).Assembly);

        internal static string title_Filter_Bookings => ResourceManager.GetString(nameof(title_Filter_Bookings));

        internal static string title_Filter_StockOrder_Selection => ResourceManager.GetString(nameof(title_Filter_StockOrder_Selection));

        internal static string title_Filter_Status => ResourceManager.GetString(nameof(title_Filter_Status));

        internal static string title_Filter_StockOrder_Status => ResourceManager.GetString(nameof(title_Filter_StockOrder_Status));
    }
}
