/*
 * Carries incoming booking details as plain values: the nesting number as a string, an optional
 * booking date, contract and project names, quantity, weight and stock article number.
 */
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IIncomingBookingInfo : ILogicObject
    {

        #region Default fields 

        string NestingNumber { set; get; }

        DateTime? BookingDateTime { set; get; }

        string ContractName { set; get; }

        string ProjectName { set; get; }

        double Quantity { set; get; }

        double Weight { set; get; }

        string StockArticleNumber { set; get; }

        #endregion

    }
}
