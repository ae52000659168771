/*
 * Id-only shape for creating one order status row, with an optional employee id and no employee
 * object or audit fields.
 */
using ZalneBex.Enums.Stock;
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IOrderStatusSave : ILogicObject
    {
        int OrderId { get; set; }
        int? EmployeeId { get; set; }
        OrderStatusValue Status { get; set; }
        DateTime StatusDateTime { get; set; }
    }
}
