/*
 * Carries one order approval for saving; all four values are non-nullable, and unlike its sibling
 * shapes it does not extend ILogicObject.
 */
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IOrderApprovalSave
    {
        int OrderId { get; set; }
        int UserId { get; set; }
        int EmployeeId { get; set; }
        DateTime ApprovalDateTime { get; set; }
    }
}
