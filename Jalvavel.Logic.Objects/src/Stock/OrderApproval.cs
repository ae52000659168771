/*
 * Records who approved an order and when: the order id, the user's id and name, and a non-nullable
 * time stamp.
 */
using System;
using Jalvavel.Logic.Objects.Base;
namespace Jalvavel.Logic.Objects.Stock
{
    public class OrderApproval : IOrderApproval, ILogicObject
    {
        public int OrderId { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public DateTime DateTime { get; set; }
    }
}
