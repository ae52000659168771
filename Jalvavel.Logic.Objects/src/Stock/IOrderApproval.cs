/*
 * Records which user, by id and name, gave an approval on an order, and when.
 */
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IOrderApproval : ILogicObject
    {

        int OrderId { get; set; }

        int UserId { get; set; }

        string UserName { get; set; }

        DateTime DateTime { get; set; }

    }
}
