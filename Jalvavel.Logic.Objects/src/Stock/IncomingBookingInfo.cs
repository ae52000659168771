/*
 * Plain data holder for one incoming booking: its nesting number, an optional booking time,
 * contract and project names, quantity, weight and stock article number, with no logic.
 */
using System;
using Jalvavel.Logic.Objects.Base;
namespace Jalvavel.Logic.Objects.Stock
{
    public class IncomingBookingInfo : IIncomingBookingInfo, ILogicObject
    {
        public string NestingNumber { get; set; }
        public DateTime? BookingDateTime { get; set; }
        public string ContractName { get; set; }
        public string ProjectName { get; set; }
        public double Quantity { get; set; }
        public double Weight { get; set; }
        public string StockArticleNumber { get; set; }
    }
}
