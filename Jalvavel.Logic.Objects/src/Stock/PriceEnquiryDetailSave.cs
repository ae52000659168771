/*
 * Values for saving one price enquiry detail line. It links by id to its price enquiry, a stock
 * article and optionally a purchase request detail, with size, quantity, comment and status enums.
 */
using System;
using System.Diagnostics;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Stock;
namespace Jalvavel.Logic.Objects.Stock
{
    [DebuggerDisplay("Id={this.Id}")]
    public class PriceEnquiryDetailSave : IPriceEnquiryDetailSave, ILogicObject
    {
        /// <summary>
        /// Id is the key PriceEnquiryDetailSaveKeyList takes for each item, so it must be unique
        /// within one such list.
        /// </summary>
        public int Id { get; set; }
        public int PriceEnquiryId { get; set; }
        public int Index { get; set; }
        public int StockArticleId { get; set; }
        public int? PurchaseRequestDetailId { get; set; }
        public double Quantity { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }
        /// <summary>
        /// Weight is nullable while Quantity, Length and Width are not, so an unset weight stays
        /// distinct from zero.
        /// </summary>
        public double? Weight { get; set; }
        public string Comment { get; set; }
        public PriceEnquiryDetailStatus Status { get; set; }
        public PriceEnquiryDetailProductionChange ProductionChange { get; set; }
    }
}
