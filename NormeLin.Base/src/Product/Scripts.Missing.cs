using System;

namespace NormeLin.Base.Product.Scripts
{
    /// <summary>
    /// SQL scripts of the product reads (Product_Factory calls Scripts.Scripts.X()); their text did not come with the commit.
    /// </summary>
    internal static class Scripts
    {
        public static string Product_SelectByPcePceIds() => throw new NotSupportedException("Scripts.Product_SelectByPcePceIds: its body did not come with the commit");

        public static string Product_SelectByIdsForWeight() => throw new NotSupportedException("Scripts.Product_SelectByIdsForWeight: its body did not come with the commit");
    }
}
