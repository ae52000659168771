using System;

namespace NormeLin.Base.PurchaseRequestDetail
{
    /// <summary>
    /// The parameter-fragment builders the purchase request detail queries call; their bodies did not come with the commit.
    /// </summary>
    public static partial class PurchaseRequestDetail_Factory
    {
        private static string GetInt(string name, bool withSeparator) => throw new NotSupportedException("PurchaseRequestDetail_Factory.GetInt: its body did not come with the commit");

        private static string GetLength(bool withSeparator) => throw new NotSupportedException("PurchaseRequestDetail_Factory.GetLength: its body did not come with the commit");

        private static string GetWidth(bool withSeparator) => throw new NotSupportedException("PurchaseRequestDetail_Factory.GetWidth: its body did not come with the commit");
    }
}
