/*
 * Declares disposable data access for stock levels and related lookups. It covers stock levels by
 * filter, available quantity at a date, quantities at an inventory date, and tracking lists. It
 * also covers stock-to-term levels with their incoming orders and bookings, suppliers and their
 * addresses, storage thresholds, profile categories per stock article, and an activity stream per
 * company.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Repositories.Stock
{
    internal interface IStockManagementRepository: IDisposable
    {
        StockLevelList GetStockLevels(IStockLevelFilter stockLevelFilter, HashSet<int> staIds);
        StockLevelList GetStockLevelsForAutoOutputFix(IStockLevelFilter stockLevelFilter);
        /// <summary>
        /// This returns an int quantity for one point in time and one set of ids and dimensions.
        /// IBookingRepository.GetBookedQuantity takes the same set plus nestingId, contractId and
        /// projectId.
        /// </summary>
        int GetAvailableQuantity(DateTime dateTime, int profileId, int materialId, int treatmentId, int trackingId, int storageId, int locationId, double length, double width, int plateOffcutId, int productId);
        StockLevelList GetStockQuantities(int cpyId, DateTime inventoryDate);
        StockLevelList GetTrackingListForStockArticle(ITrackingListFilter trackingListFilter);
        /// <summary>
        /// staIds defaults to null, and length and width default to 0, when omitted.
        /// </summary>
        StockLevelList GetStockToTerm(int companyId, DateTime dateStart, DateTime dateEnd, HashSet<int> staIds = null, double length = 0, double width = 0);
        IEnumerable<IIncomingOrderInfo> GetOrdersForStockToTerm(int companyId, int stockArticleId, DateTime dateStart, DateTime dateEnd, double length, double width);
        IEnumerable<IIncomingBookingInfo> GetBookingsForStockToTerm(int companyId, int stockArticleId, DateTime dateStart, DateTime dateEnd, double length, double width);
        List<IStockLevel> GetStockLevelsAndBookingsByStaIds(IStockLevelFilter stockLevelFilter);
        List<ISupplier> GetSuppliers(HashSet<int> supIds);
        void ManageSuppliers(ISupplierManager supplierManager);
        List<ISupplier> GetAllSuppliers();
        List<ISupplierAddress> GetSupplierAddressBySupplierIds(HashSet<int> supIds);
        /// <summary>
        /// cpyId is nullable, and the result groups supplier lists under int keys.
        /// </summary>
        Dictionary<int, List<ISupplier>> GetSuppliersByCompany(int? cpyId);
        List<IStorageThreshold> GetStorageThresholds(int companyId, HashSet<int> stockArticleIds);
        int DeleteStorageThresholdsByStockArticleId(int storageThresholdId);
        IManagerResult ManageStorageThresholds(IStorageThresholdManager storageThresholdManager);
        Dictionary<int, Profile_Category> GetProfileInfosByStockArticles(HashSet<int> stockArticleIds);
        IEnumerable<IActivityStreamItem> GetActivityStream(int cpyId, ActivityStreamType activityStreamType);
    }
}
