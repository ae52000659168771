/*
 * Declares the contract for a delivery data source. It covers three levels: deliveries, their
 * details and detail-project rows. Rows can be read by sets of ids, by an order id, by a delivery
 * id with an expand mode, or by an order id plus a delivery number. Creation, update and deletion
 * are declared for the same three levels. Id parameters are HashSet<int>, so each id reaches an
 * implementation at most once per call.
 */
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Providers.Stock
{
    public interface IDeliveryProvider
    {
        List<IDelivery> GetDeliveryByOrderIds(HashSet<int> orderIds);

        List<IDelivery> GetDeliveryByIds(HashSet<int> deliveryIds);

        DeliveryDetailList GetDeliveryDetailByOrderId(int ordId);

        DeliveryDetailList GetDeliveryDetailByDeliveryId(int dlvId, DeliveryExpandMode expandMode);

        void CreateDelivery(IDelivery delivery);
        /// <summary>
        /// Begin and End take no arguments and return bool. The interface itself does not enforce
        /// that they wrap the detail-project creation calls or that they come in pairs.
        /// </summary>
        bool BeginCreateDeliveryDetailProjects();
        bool EndCreateDeliveryDetailProjects();

        IDelivery GetDeliveryByNumber(int ordId, string deliveryNumber);
        IDelivery UpdateDelivery(IDelivery delivery);
        List<IDeliveryDetailProject> CreateDeliveryDetailProjects(List<IDeliveryDetailProject> deliveryDetailProjects);

        IDeliveryDetailProject CreateDeliveryDetailProject(IDeliveryDetailProject deliveryDetailProject);

        string GetDeliveryAutoNumber(int cpyId, DateTime deliveryDate);

        void ReleaseDeliveryDetailProject(int nestingId);

        List<IDeliveryDetail> GetDeliveryDetailsByDeliveryIds(HashSet<int> deliveryIds);
        void UpdateDeliveryDetails(List<IDeliveryDetail> deliveryDetails);
        /// <summary>
        /// The delete methods return an int, while the update methods return void.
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
