/*
 * One line of a price enquiry: index, article, quantity, dimensions, optional weight and purchase
 * request line link, comment, status and production change.
 */
using ZalneBex.Enums.Stock;
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IPriceEnquiryDetail : ILogicObject
    {
        int Id { get; set; }
        int PriceEnquiryId { get; set; }
        int Index { get; set; }
        /// <summary>
        /// Non-nullable unlike PurchaseRequestDetailId, so an unset article id reads as 0.
        /// </summary>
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
