/*
 * Describes a delivery against an order, with its number, company, optional employee, location,
 * date, comments, detail lines and total amount.
 */
using System;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Documents;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IDelivery : ILogicObject, IDocumentOrigin
    {
        int Id { get; set; }

        string Number { get; set; }

        int OrderId { get; set; }

        IOrder Order { get; set; }

        int CompanyId { get; set; }

        int? EmployeeId { get; set; }

        IEmployee Employee { get; set; }

        ILocation Location { get; set; }
        
        DateTime DeliveryDateTime { get; set; }

        string Comment1 { get; set; }

        string Comment2 { get; set; }

        string Comment3 { get; set; }

        DeliveryDetailList Details { set; get; }

        double? TotalAmount { get; set; }

        /// <summary>
        /// Holds a single detail id, separate from the Details collection.
        /// </summary>
        int DeliveryDetailId { get; set; }
    }
}
