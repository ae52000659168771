/*
 * Groups stock level queries, stock-to-term projections, available-quantity lookup, storage
 * threshold handling, activity stream reads and supplier management behind one repository. Calls
 * about stock, thresholds and the activity stream go to an IStockManagementProvider, while
 * supplier calls go to an ISupplierProvider. Each method returns that provider's result unchanged.
 * The two providers share no state here, and apart from its disposal flag the repository keeps
 * nothing between calls, so no call depends on an earlier one.
 */
namespace Jalvavel.Logic.Repositories.Stock
{
    using System;
    using System.Collections.Generic;
    
    using Jalvavel.Logic.Objects.Providers.Stock;
    using Jalvavel.Logic.Objects.Stock;
    using ZalneBex.Enums.Stock;
    using Jalvavel.Logic.Objects;

    class StockManagementRepository : RepositoryBase, IStockManagementRepository, IDisposable
    {
        #region IDisposable Support

        /// <summary>
        /// None of the other methods read this flag, so a disposed instance keeps forwarding calls.
        /// </summary>
        private bool disposedValue = false; // Pour détecter les appels redondants

        /// <summary>
        /// The disposing argument is ignored and nothing is released. The flag is set on the first
        /// call and left as it is afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // Ce code est ajouté pour implémenter correctement le modèle supprimable.
        public void Dispose()
        {
            // Ne modifiez pas ce code. Placez le code de nettoyage dans Dispose(bool disposing) ci-dessus.
            Dispose(true);
            // Tells the runtime not to run a finalizer for this instance, because the cleanup path
            // has already been taken.
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Receives every stock, threshold and activity stream call. A null passed to the
        /// constructor fails only when one of those methods runs.
        /// </summary>
        private IStockManagementProvider stockManagementProvider;
        /// <summary>
        /// Used only by the five supplier methods.
        /// </summary>
        private ISupplierProvider supplierProvider;

        public StockManagementRepository(
            IStockManagementProvider stockManagementProvider, 
            ISupplierProvider supplierProvider)
        {
            this.stockManagementProvider = stockManagementProvider;
            this.supplierProvider = supplierProvider;
        }

        #region StockArticle

        /// <summary>
        /// staIds is passed separately from the filter, and both reach the provider together in one
        /// call.
        /// </summary>
        public StockLevelList GetStockLevels(IStockLevelFilter stockLevelFilter, HashSet<int> staIds)
        {
            return stockManagementProvider.GetStockLevels(stockLevelFilter, staIds);
        }

        public StockLevelList GetStockLevelsForAutoOutputFix(IStockLevelFilter stockLevelFilter)
        {
            return stockManagementProvider.GetStockLevelsForAutoOutputFix(stockLevelFilter);
        }

        /// <summary>
        /// All eleven arguments are forwarded in the same order. Although length and width are
        /// doubles, the result is an int, and it comes from the provider as is.
        /// </summary>
        public int GetAvailableQuantity(DateTime dateTime, int profileId, int materialId, int treatmentId,
            int trackingId, int storageId, int locationId, double length, double width, int plateOffcutId, int productId)
        {
            return stockManagementProvider.GetAvailableQuantity(dateTime, profileId, materialId, treatmentId, trackingId,
                storageId, locationId, length, width, plateOffcutId, productId);
        }

        public StockLevelList GetStockQuantities(int cpyId, DateTime inventoryDate)
        {
            return stockManagementProvider.GetStockQuantities(cpyId, inventoryDate);
        }

        public StockLevelList GetTrackingListForStockArticle(ITrackingListFilter trackingListFilter)
        {
            return this.stockManagementProvider.GetTrackingListForStockArticle(trackingListFilter);
        }

        /// <summary>
        /// When only the required arguments are given, staIds goes as null and length and width go
        /// as 0. For example, GetStockToTerm(1, start, end) forwards (1, start, end, null, 0, 0).
        /// </summary>
        public StockLevelList GetStockToTerm(int companyId, DateTime dateStart, DateTime dateEnd, HashSet<int> staIds = null, double length = 0, double width = 0)
        {
            return stockManagementProvider.GetStockToTerm(companyId, dateStart, dateEnd, staIds, length, width);
        }

        /// <summary>
        /// Takes the same six arguments as GetBookingsForStockToTerm, so one set of values can feed
        /// both the orders call and the bookings call for the same article and period.
        /// </summary>
        public IEnumerable<IIncomingOrderInfo> GetOrdersForStockToTerm(int companyId, int stockArticleId, DateTime dateStart, DateTime dateEnd, double length, double width)
        {
            return stockManagementProvider.GetOrdersForStockToTerm(companyId, stockArticleId, dateStart, dateEnd, length, width);
        }

        public IEnumerable<IIncomingBookingInfo> GetBookingsForStockToTerm(int companyId, int stockArticleId, DateTime dateStart, DateTime dateEnd, double length, double width)
        {
            return stockManagementProvider.GetBookingsForStockToTerm(companyId, stockArticleId, dateStart, dateEnd, length, width);
        }

        /// <summary>
        /// Only the filter is passed, so any restriction to particular stock articles has to be
        /// carried inside stockLevelFilter.
        /// </summary>
        public List<IStockLevel> GetStockLevelsAndBookingsByStaIds(IStockLevelFilter stockLevelFilter)
        {
            return this.stockManagementProvider.GetStockLevelsAndBookingsByStaIds(stockLevelFilter);
        }

        /// <summary>
        /// Maps each stock article id to a profile category value, as returned by the provider.
        /// </summary>
        public Dictionary<int, ValvoNia.Base.Enums.Profile_Category> GetProfileInfosByStockArticles(HashSet<int> stockArticleIds)
        {
            return this.stockManagementProvider.GetProfileInfosByStockArticles(stockArticleIds);
        }
        #endregion

        #region Suppliers

        public List<ISupplier> GetSuppliers(HashSet<int> supIds)
        {
            return this.supplierProvider.GetSuppliers(supIds);
        }

        public void ManageSuppliers(ISupplierManager supplierManager)
        {
            this.supplierProvider.ManageSuppliers(supplierManager);
        }

        public List<ISupplier> GetAllSuppliers()
        {
            return this.supplierProvider.GetAllSuppliers();
        }

        public List<ISupplierAddress> GetSupplierAddressBySupplierIds(HashSet<int> supIds)
        {
            return this.supplierProvider.GetSupplierAddressBySupplierIds(supIds);
        }

        /// <summary>
        /// cpyId may be null and is then passed as null. The result groups supplier lists under int
        /// keys, exactly as the provider returns them.
        /// </summary>
        public Dictionary<int, List<ISupplier>> GetSuppliersByCompany(int? cpyId)
        {
            return this.supplierProvider.GetSuppliersByCompany(cpyId);
        }

        #endregion

        #region Storage Thresholds

        public List<IStorageThreshold> GetStorageThresholds(int companyId, HashSet<int> stockArticleIds)
        {
            return stockManagementProvider.GetStorageThresholds(companyId, stockArticleIds);
        }

        /// <summary>
        /// Returns the provider's int result untouched.
        /// </summary>
        public int DeleteStorageThresholdsByStockArticleId(int stockArticleId)
        {
            return stockManagementProvider.DeleteStorageThresholdsByStockArticleId(stockArticleId);
        }

        /// <summary>
        /// The manager goes to the provider in one call, and its result object is handed back
        /// without being inspected.
        /// </summary>
        public IManagerResult ManageStorageThresholds(IStorageThresholdManager storageThresholdManager)
        {
            return stockManagementProvider.ManageStorageThresholds(storageThresholdManager);
        }

        #endregion

        /// <summary>
        /// Both the company id and the stream type are forwarded as received, and the sequence is
        /// returned without being enumerated here.
        /// </summary>
        public IEnumerable<IActivityStreamItem>  GetActivityStream(int cpyId, ActivityStreamType activityStreamType)
        {
            return this.stockManagementProvider.GetActivityStream(cpyId, activityStreamType);
        }
    }
}
