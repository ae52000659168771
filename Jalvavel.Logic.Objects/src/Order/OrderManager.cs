/*
 * Holds pending order work as three collections: saves keyed for update, status records to create
 * and approvals to apply. The class does no work on them itself; it only carries them between
 * whoever fills and reads them.
 */
using Newtonsoft.Json;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Order
{
    public interface IOrderManager
    {
        IOrderSaveKeyList OrderToUpdateList { get; set; }
        List<IOrderStatusSave> OrderStatusToCreateList { get; set; }
        List<IOrderApprovalSave> OrderToApproveList { get; set; }
    }

    /// <summary>
    /// One object satisfies both the order-side and the stock-side manager interfaces.
    /// </summary>
    public class OrderManager : IOrderManager, Jalvavel.Logic.Objects.Stock.IOrderManager, ILogicObject
    {
        #region Properties

        public IOrderSaveKeyList OrderToUpdateList { get; set; }
        public List<IOrderStatusSave> OrderStatusToCreateList { get; set; }
        public List<IOrderApprovalSave> OrderToApproveList { get; set; }

        #endregion
        #region Constructors

        /// <summary>
        /// Starts every collection empty rather than null, so callers can add items straight away;
        /// the public setters can still replace them.
        /// </summary>
        public OrderManager()
        {
            OrderToUpdateList = new OrderSaveKeyList();
            OrderStatusToCreateList = new List<IOrderStatusSave>();
            OrderToApproveList = new List<IOrderApprovalSave>();
        }

        #endregion


    }
}
