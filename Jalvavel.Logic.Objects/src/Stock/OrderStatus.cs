/*
 * Data holder for one status entry of an order, with no logic of its own. EmployeeId and Employee
 * are separate properties, and nothing here keeps them in step.
 */
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Debugger display shows the employee through the Employee property declared by this class.
    /// </summary>
    [DebuggerDisplay("OrderId={this.OrderId}, EmployeeId={this.EmployeeId}, Employee={this.Employee}, Status={this.Status}")]
    public class OrderStatus : IOrderStatus
    {
        public int OrderId { get; set; }

        public int? EmployeeId { get; set; }

        public IEmployee Employee { get; set; }

        public OrderStatusValue Status { get; set; }

        /// <summary>
        /// StatusDateTime and CreationDateTime are separate values, so when the status took effect
        /// can differ from when the record was made.
        /// </summary>
        public System.DateTime StatusDateTime { get; set; }

        public System.DateTime CreationDateTime { get; set; }

        public string CreationUserName { get; set; }
    }
}
