namespace NormeLin.Base.Providers.Stock
{
    /// <summary>
    /// Message texts of the order provider, whose resource did not come with the commit: each its own name in words
    /// (chosen); {0} is the id that the provider formats into it.
    /// </summary>
    internal static class Content
    {
        internal static string ORDERDETAIL_PROJECT_INVALID_DATA => "Invalid project data of the order line";
        internal static string POSSIBLE_DATA_CORRUPTION_ON_IDS => "Possible data corruption on id {0}";
        internal static string SP_TXT_INVALID_PARAM_ORDER => "Invalid order parameter";
        internal static string UPDATE_ORDERS => "Update of the orders";
    }
}
