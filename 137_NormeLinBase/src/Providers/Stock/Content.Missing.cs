using System;

namespace NormeLin.Base.Providers.Stock
{
    /// <summary>
    /// Message texts of the order provider. The resource did not come with the commit: reading a
    /// text throws.
    /// </summary>
    internal static class Content
    {
        internal static string ORDERDETAIL_PROJECT_INVALID_DATA => throw new NotSupportedException("Content.ORDERDETAIL_PROJECT_INVALID_DATA: its body did not come with the commit");
        internal static string POSSIBLE_DATA_CORRUPTION_ON_IDS => throw new NotSupportedException("Content.POSSIBLE_DATA_CORRUPTION_ON_IDS: its body did not come with the commit");
        internal static string SP_TXT_INVALID_PARAM_ORDER => throw new NotSupportedException("Content.SP_TXT_INVALID_PARAM_ORDER: its body did not come with the commit");
        internal static string UPDATE_ORDERS => throw new NotSupportedException("Content.UPDATE_ORDERS: its body did not come with the commit");
    }
}
