using System;

namespace NormeLin.Base.PurchaseRequestDetail
{
    /// <summary>
    /// SQL function pieces PurchaseRequestDetail_Factory puts into its batch; no part holds them.
    /// </summary>
    internal static class dstFn
    {
        public static string FunctionEnumerableSequencePerGroup(string source, string partitionColumns, string orderSuffix, string target) => throw new NotSupportedException("dstFn.FunctionEnumerableSequencePerGroup: its body did not come with the commit");
    }
}
