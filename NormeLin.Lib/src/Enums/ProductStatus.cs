/*
 * Two product statuses, with Production as the zero default.
 */
namespace NormeLin.Lib.Enums
{
    public enum ProductStatus
    {
        Production = 0,
        Stock
    }
}
