/*
 * Values written when saving an order approval; unlike OrderApproval, it carries an employee id
 * and no user name.
 */
using System;
namespace Jalvavel.Logic.Objects.Stock
{
    public class OrderApprovalSave : IOrderApprovalSave
    {
        public int OrderId { get; set; }
        public int UserId { get; set; }
        public int EmployeeId { get; set; }
        public DateTime ApprovalDateTime { get; set; }
    }
}
