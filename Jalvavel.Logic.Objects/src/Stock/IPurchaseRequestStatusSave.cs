/*
 * Id-only shape for creating one purchase request status row with an optional employee id.
 */
using ZalneBex.Enums.Stock;
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IPurchaseRequestStatusSave : ILogicObject
    {
        int PurchaseRequestId { get; set; }
        int? EmployeeId { get; set; }
        PurchaseRequestStatusValue Status { get; set; }
        DateTime StatusDateTime { get; set; }
    }
}
