/*
 * Forwards queries, creation, updates and deletions of deliveries, delivery details and detail
 * projects to an injected delivery provider. Every method passes its arguments through unchanged
 * and returns the provider's result as it is. Numbering, matching and any cascading between
 * deliveries, details and detail projects are therefore handled by the provider. Apart from
 * provider references the instance holds only a disposed flag.
 */
using Jalvavel.Logic.Objects.Providers.Stock;
using Jalvavel.Logic.Objects.Stock;
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Providers.ProjectManager;

namespace Jalvavel.Logic.Repositories.Stock
{
    internal class DeliveryRepository : RepositoryBase, IDeliveryRepository, IDisposable
    {
        #region Declarations
        private bool disposedValue;
        private IDeliveryProvider deliveryProvider;
        private IOrderProvider orderProvider;
        private IEmployeeProvider employeeProvider;

        #endregion

        #region Constructor
        /// <summary>
        /// Stores the references without null checks; a null delivery provider throws at the first
        /// forwarded call.
        /// </summary>
        public DeliveryRepository(IDeliveryProvider deliveryProvider, IOrderProvider orderProvider, IEmployeeProvider employeeProvider)
        {
            this.deliveryProvider = deliveryProvider;
            this.orderProvider = orderProvider;
            this.employeeProvider = employeeProvider;
        }
        #endregion

        #region Query
        public List<IDelivery> GetDeliveryByOrderIds(HashSet<int> orderIds) => deliveryProvider.GetDeliveryByOrderIds(orderIds);

        #endregion

        #region Query

        public List<IDelivery> GetDeliveryByIds(HashSet<int> deliveryIds) => deliveryProvider.GetDeliveryByIds(deliveryIds);
        #endregion

        #region Update delivery number and note
        /// <summary>
        /// Returns whatever delivery object the provider gives back, which may or may not be the
        /// instance passed in.
        /// </summary>
        public IDelivery UpdateDelivery(IDelivery delivery) => deliveryProvider.UpdateDelivery(delivery);
        #endregion

        #region Get Delivery by Number and order Id
        /// <summary>
        /// The delivery number reaches the provider as given, including null or a difference in
        /// case or spacing; any normalisation has to happen there.
        /// </summary>
        public IDelivery GetDeliveryByNumber(int ordId, string deliveryNumber) => this.deliveryProvider.GetDeliveryByNumber(ordId, deliveryNumber);
        #endregion

        #region Get Delivery Auto Number
        /// <summary>
        /// The date is forwarded with its time part and DateTimeKind intact; how it shapes the
        /// generated number is the provider's rule.
        /// </summary>
        public string GetDeliveryAutoNumber(int cpyId, DateTime deliveryDate) => this.deliveryProvider.GetDeliveryAutoNumber(cpyId, deliveryDate);

        #endregion

        #region Get Delivery Detail List using order id
        /// <summary>
        /// Returns the concrete DeliveryDetailList type, while the other detail queries return List
        /// of IDeliveryDetail.
        /// </summary>
        public DeliveryDetailList GetDeliveryDetailByOrderId(int ordId) => this.deliveryProvider.GetDeliveryDetailByOrderId(ordId);
        #endregion

        #region Create Delivery
        /// <summary>
        /// Returns nothing, so the caller keeps only its own reference to the delivery it passed.
        /// </summary>
        public void CreateDelivery(IDelivery delivery) => this.deliveryProvider.CreateDelivery(delivery);
        #endregion

        #region Release Delivery Detail Project using nesting Id
        public void ReleaseDeliveryDetailProject(int nestingId) => this.deliveryProvider.ReleaseDeliveryDetailProject(nestingId);
        #endregion

        public List<IDeliveryDetail> GetDeliveryDetailsByDeliveryIds(HashSet<int> deliveryIds) => deliveryProvider.GetDeliveryDetailsByDeliveryIds(deliveryIds);

        /// <summary>
        /// Returns nothing, like UpdateDeliveryDetailProjectsQuantity, whereas UpdateDelivery hands
        /// back the provider's delivery.
        /// </summary>
        public void UpdateDeliveryDetails(List<IDeliveryDetail> deliveryDetails) => this.deliveryProvider.UpdateDeliveryDetails(deliveryDetails);

        /// <summary>
        /// The returned int is the provider's value, passed back unchanged; the other two delete
        /// methods work the same way.
        /// </summary>
        public int DeleteDeliveryDetailByIds(HashSet<int> deliveryDetailIds) => deliveryProvider.DeleteDeliveryDetailByIds(deliveryDetailIds);

        public List<IDeliveryDetailProject> GetDeliveryDetailProjectsByDldIds(HashSet<int> dldIds) => deliveryProvider.GetDeliveryDetailProjectsByDldIds(dldIds);

        public int DeleteDeliveryDetailProjectByIds(HashSet<int> dlpIds) => deliveryProvider.DeleteDeliveryDetailProjectByIds(dlpIds);

        public void UpdateDeliveryDetailProjectsQuantity(List<IDeliveryDetailProject> deliveryDetailProjects) => deliveryProvider.UpdateDeliveryDetailProjectsQuantity(deliveryDetailProjects);

        #region DeleteDelivery
        public int DeleteDeliveryByIds(HashSet<int> deliveryIds) => deliveryProvider.DeleteDeliveryByIds(deliveryIds);

        #endregion

        #region GetDeliveriesByDeliveryDetailIds
        public List<IDelivery> GetDeliveriesByDeliveryDetailIds(HashSet<int> dldIds) => deliveryProvider.GetDeliveriesByDeliveryDetailIds(dldIds);

        #endregion

        #region GetDeliveryDetailByIds
        public List<IDeliveryDetail> GetDeliveryDetailByIds(HashSet<int> dldIds) => deliveryProvider.GetDeliveryDetailByIds(dldIds);
        #endregion

        #region Dispose
        /// <summary>
        /// Only sets disposedValue; no provider is released, so calls after the first do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
