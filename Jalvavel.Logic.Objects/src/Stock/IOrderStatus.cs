/*
 * One entry of an order's status history as read, adding the employee object and creation audit
 * fields that the save shape lacks.
 */
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Stock;
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IOrderStatus : ILogicObject
    {
        int OrderId { get; set; }
        /// <summary>
        /// EmployeeId and Employee are independent; a null EmployeeId does not clear Employee.
        /// </summary>
        int? EmployeeId { get; set; }
        IEmployee Employee { get; set; }
        OrderStatusValue Status { get; set; }
        DateTime StatusDateTime { get; set; }
        DateTime CreationDateTime { get; set; }
        string CreationUserName { get; set; }
    }
}
