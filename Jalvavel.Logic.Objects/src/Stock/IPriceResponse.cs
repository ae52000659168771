/*
 * One supplier's answer to one price enquiry line: quantity, dimensions, price, amount, valuation
 * unit and whether it is the selected answer.
 */
namespace Jalvavel.Logic.Objects.Stock
{
    public interface IPriceResponse : ILogicObject
    {
        int Id { get; set; }
        int PriceEnquiryId { get; set; }
        int PriceEnquiryDetailId { get; set; }
        int SupplierId { get; set; }
        double Quantity { get; set; }
        double Length { get; set; }
        double Width { get; set; }
        double? Weight { get; set; }
        string Comment { get; set; }
        int ValuationUnitId { get; set; }
        /// <summary>
        /// Price and Amount are both stored; nothing here derives one from the other.
        /// </summary>
        double Price { get; set; }
        double Amount { get; set; }
        bool IsSelected { get; set; }
    }
}
