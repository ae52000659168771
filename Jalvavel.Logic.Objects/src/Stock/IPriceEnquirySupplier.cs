/*
 * Links a supplier, with its reference and name, to a price enquiry whose id may be null.
 */
namespace Jalvavel.Logic.Objects.Stock
{
    public interface IPriceEnquirySupplier : ILogicObject
    {
        int? PriceEnquiryId { get; set; }
        int SupplierId { get; set; }
        string SupplierReference { get; set; }
        string SupplierName { get; set; }
    }
}
