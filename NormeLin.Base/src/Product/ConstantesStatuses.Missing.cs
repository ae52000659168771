using System;

namespace NormeLin.Base.Product
{
    /// <summary>
    /// Status values Product_Factory appends to its SQL; no part gives them and they did not come with the commit.
    /// </summary>
    internal static class ConstantesStatuses
    {
        internal static class ProductType
        {
            internal static int Production => throw new NotSupportedException("ConstantesStatuses.ProductType.Production: its value did not come with the commit");
        }
    }
}
