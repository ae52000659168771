/*
 * Save shape of a price enquiry line with the same members as IPriceEnquiryDetail; the two
 * interfaces are unrelated by inheritance, so converting means copying each property.
 */
using ZalneBex.Enums.Stock;
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IPriceEnquiryDetailSave : ILogicObject
    {
        int Id { get; set; }
        int PriceEnquiryId { get; set; }
        int Index { get; set; }
        int StockArticleId { get; set; }
        int? PurchaseRequestDetailId { get; set; }
        double Quantity { get; set; }
        double Length { get; set; }
        double Width { get; set; }
        double? Weight { get; set; }
        string Comment { get; set; }
        PriceEnquiryDetailStatus Status { get; set; }
        PriceEnquiryDetailProductionChange ProductionChange { get; set; }
    }
}
