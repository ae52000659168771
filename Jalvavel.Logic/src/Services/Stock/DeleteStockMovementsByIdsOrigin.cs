/*
 * Three deletion origins with fixed values; Default is zero, the enum's default.
 */
namespace Jalvavel.Logic.Services.Stock
{
    public enum DeleteStockMovementsByIdsOrigin
    {
        Default = 0,
        FromCancelDeliveries = 1,
        FromCancelDeliveriesAfterDefault = 2,
    }
}
