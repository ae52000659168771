// SupplierOrderDto: another version's order DTO name, in no part, written from its one caller (the order screen reads
// only the name of its ContractDeliveryAddress through nameof; 043's OrderDto holds no such property). Chosen: its own name.
namespace Jalvavel.Forms.Plm.Stock
{
    internal static class SupplierOrderDto
    {
        internal const string ContractDeliveryAddress = nameof(ContractDeliveryAddress);
    }
}
