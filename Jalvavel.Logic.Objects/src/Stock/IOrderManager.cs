/*
 * Gathers one batch of order changes: orders to update, status rows to create and approvals to
 * record.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IOrderManager : ILogicObject
    {
        IOrderSaveKeyList OrderToUpdateList { get; set; }
        /// <summary>
        /// A plain List keeps duplicates, so adding the same status twice gives two entries.
        /// </summary>
        List<IOrderStatusSave> OrderStatusToCreateList { get; set; }
        List<IOrderApprovalSave> OrderToApproveList { get; set; }
    }
}
