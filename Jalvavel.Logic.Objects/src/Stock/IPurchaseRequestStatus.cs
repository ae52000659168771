/*
 * One entry of a purchase request's status history as read, adding the employee object and
 * creation audit fields to what the save shape holds.
 */
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Stock;
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IPurchaseRequestStatus : ILogicObject
    {
        int PurchaseRequestId { get; set; }
        int? EmployeeId { get; set; }
        IEmployee Employee { get; set; }
        PurchaseRequestStatusValue Status { get; set; }
        DateTime StatusDateTime { get; set; }
        DateTime CreationDateTime { get; set; }
        string CreationUserName { get; set; }
    }
}
