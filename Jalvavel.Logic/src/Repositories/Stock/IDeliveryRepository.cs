/*
 * Declares data access for deliveries and two child levels, delivery details and delivery detail
 * projects. Each level can be read by sets of ids and updated or deleted in batch. Deliveries can
 * also be found by order ids, by an order id plus a delivery number string, or by detail ids, and
 * an auto number string is produced for a cpyId and date.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Stock;

namespace Jalvavel.Logic.Repositories.Stock
{
    internal interface IDeliveryRepository : IDisposable
    {
        List<IDelivery> GetDeliveryByOrderIds(HashSet<int> orderIds);
        List<IDelivery> GetDeliveryByIds(HashSet<int> deliveryIds);
        IDelivery UpdateDelivery(IDelivery delivery);
        IDelivery GetDeliveryByNumber(int ordId, string deliveryNumber);
        string GetDeliveryAutoNumber(int cpyId, DateTime deliveryDate);
        DeliveryDetailList GetDeliveryDetailByOrderId(int ordId);
        void CreateDelivery(IDelivery delivery);
        void ReleaseDeliveryDetailProject(int nestingId);
        List<IDeliveryDetail> GetDeliveryDetailsByDeliveryIds(HashSet<int> deliveryIds);
        void UpdateDeliveryDetails(List<IDeliveryDetail> deliveryDetails);
        /// <summary>
        /// Batch deletes here take a HashSet&lt;int&gt; of ids and return an int.
        /// </summary>
        int DeleteDeliveryDetailByIds(HashSet<int> deliveryDetailIds);
        List<IDeliveryDetailProject> GetDeliveryDetailProjectsByDldIds(HashSet<int> dldIds);
        int DeleteDeliveryDetailProjectByIds(HashSet<int> dlpIds);
        void UpdateDeliveryDetailProjectsQuantity(List<IDeliveryDetailProject> deliveryDetailProjects);
        int DeleteDeliveryByIds(HashSet<int> deliveryIds);
        List<IDelivery> GetDeliveriesByDeliveryDetailIds(HashSet<int> dldIds);
        List<IDeliveryDetail> GetDeliveryDetailByIds(HashSet<int> dldIds);
    }
}
