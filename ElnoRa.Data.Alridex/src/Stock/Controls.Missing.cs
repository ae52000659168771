namespace System.Resources
{
    /// <summary>
    /// The strongly typed texts of another version (System.Resources.Controls) whose titles the stock filter selectors show. Their
    /// resource file did not come with the commit: each its own name in words (chosen).
    /// </summary>
    internal static class Controls
    {
        internal static string title_Filter_Bookings => "Bookings";

        internal static string title_Filter_StockOrder_Selection => "Stock order selection";

        internal static string title_Filter_Status => "Status";

        internal static string title_Filter_StockOrder_Status => "Stock order status";
    }
}
