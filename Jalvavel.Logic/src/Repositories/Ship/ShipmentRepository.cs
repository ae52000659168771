/*
 * Forwards every shipping query and the destock operation to the shipment provider injected at
 * construction, without caching or changing arguments or results. The two destock methods take
 * their documentation from the provider interface through inheritdoc, so their rules are stated
 * there.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Providers.Ship;
using Jalvavel.Logic.Objects.Ship;
using Jalvavel.Logic.Objects.Providers;

namespace Jalvavel.Logic.Repositories.Ship
{
    /// <summary>
    /// Repository de shipment
    /// </summary>
    internal class ShipmentRepository : RepositoryBase, IShipmentRepository
    {
        #region Attributs

        #region Caches

        #endregion

        #region Autres attributs

        /// <summary>
        /// impelementet shipment provider
        /// </summary>
        private IShipmentProvider shipmentProvider;
        #endregion

        #endregion Attributs

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="shipmentProvider">shipment provider</param>
        public ShipmentRepository(IShipmentProvider shipmentProvider)
        {
            this.shipmentProvider = shipmentProvider;

        }

        #endregion

        #region Méthodes

        #region Méthodes publiques

        #region CRUD

        /// <inheritdoc cref="IShipmentProvider.GetShippingProductToDestock(int, HashSet{int}, HashSet{int}, bool)"/>
        public List<IShippingProduct> GetShippingProductToDestock(int companyId, HashSet<int> shipmentIds, HashSet<int> packageIds, bool withPackageShipmentDetail)
        {
            // Both id sets and the detail flag are passed unchanged; whatever an empty set means
            // is decided by the provider.
            return this.shipmentProvider.GetShippingProductToDestock(companyId, shipmentIds, packageIds, withPackageShipmentDetail);
        }

        /// <inheritdoc cref="IShipmentProvider.DestockShippingProducts(IShippingProductsDestockManager)"/>
        public bool DestockShippingProducts(IShippingProductsDestockManager shippingProductsDestockManager)
        {
            // The boolean outcome is the provider's own result, returned without a retry or a
            // fallback.
            return this.shipmentProvider.DestockShippingProducts(shippingProductsDestockManager);
        }

        #endregion CRUD

        /// <summary>
        /// Get the shipments for dashboard
        /// </summary>
        /// <param name="companyId">Company identifier</param>
        /// <param name="startDate">Start date</param>
        /// <param name="endDate">End date</param>
        public List<IShipment> GetShipmentsForDashboard(int companyId, DateTime startDate, DateTime endDate)
        {
            // The date range is forwarded as is, with no check that startDate precedes endDate.
            return this.shipmentProvider.GetShipmentsForDashboard(companyId, startDate, endDate);
        }

        /// <summary>
        /// Get the shipment detail ids by the package detail ids
        /// </summary>
        /// <param name="packageDetailIds">The package detail id</param>
        public HashSet<int> GetShipmenDetailIdsByPackageDetailIds(HashSet<int> packageDetailIds)
        {
            // The result is a set, so a shipment detail id linked to several package detail ids
            // appears only once.
            return this.shipmentProvider.GetShipmenDetailIdsByPackageDetailIds(packageDetailIds);
        }

        #endregion Méthodes publiques

        #region Méthodes privées

        #region IDisposable Support
        /// <summary>
        /// Read only by Dispose(bool), so a second Dispose call does nothing.
        /// </summary>
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Dispose only sets the flag through Dispose(bool) and then tells the runtime to skip
            // finalization for this instance.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Support

        #endregion Méthodes privées

        #endregion Méthodes
    }
}
