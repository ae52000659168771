/*
 * Declares the stock level and threshold data contract. It reads stock levels and quantities by
 * filter, company and date, and reads tracking lists. Stock-to-term projections come with reads of
 * the incoming orders and bookings behind them. Storage thresholds are read, deleted and updated
 * through a manager, alongside a profile category lookup and an activity stream. Most reads take
 * either an IStockLevelFilter or explicit company, article and date-range arguments.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Stock;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Providers.Stock
{
    public interface IStockManagementProvider
    {
        StockLevelList GetStockLevels(IStockLevelFilter stockLevelFilter, HashSet<int> staIds);

        StockLevelList GetStockLevelsForAutoOutputFix(IStockLevelFilter stockLevelFilter);

        /// <summary>
        /// dorrevikArtIds defaults to null, so a call may leave out the article id set.
        /// </summary>
        StockLevelList GetStockQuantities(int cpyId, DateTime dateTime, HashSet<int> dorrevikArtIds = null);
        /// <summary>
        /// None of the eleven parameters is nullable or defaulted, so the caller must supply a
        /// value for each.
        /// </summary>
        int GetAvailableQuantity(DateTime dateTime, int profileId, int materialId, int treatmentId, int trackingId, int storageId, int locationId, double length, double width, int plateOffcutId, int productId);

        StockLevelList GetTrackingListForStockArticle(ITrackingListFilter trackingListFilter);

        /// <summary>
        /// staIds defaults to null, and length and width default to 0. GetOrdersForStockToTerm and
        /// GetBookingsForStockToTerm take the same company, date range, length and width, plus a
        /// single stock article id.
        /// </summary>
        StockLevelList GetStockToTerm(int companyId, DateTime dateStart, DateTime dateEnd, HashSet<int> staIds = null, double length = 0, double width = 0);

        IEnumerable<IIncomingOrderInfo> GetOrdersForStockToTerm(int companyId, int stockArticleId, DateTime dateStart, DateTime dateEnd, double length, double width);

        IEnumerable<IIncomingBookingInfo> GetBookingsForStockToTerm(int companyId, int stockArticleId, DateTime dateStart, DateTime dateEnd, double length, double width);

        List<IStockLevel> GetStockLevelsAndBookingsByStaIds(IStockLevelFilter stockLevelFilter);

        List<IStorageThreshold> GetStorageThresholds(int companyId, HashSet<int> stockArticleIds);

        int DeleteStorageThresholdsByStockArticleId(int stockArticleId);

        IManagerResult ManageStorageThresholds(IStorageThresholdManager storageThresholdManager);

        Dictionary<int, Profile_Category> GetProfileInfosByStockArticles(HashSet<int> stockArticleIds);

        /// <summary>
        /// The activity stream type is written with its full namespace, ZalneBex.Enums.Stock.
        /// </summary>
        IEnumerable<IActivityStreamItem> GetActivityStream(int cpyId, ZalneBex.Enums.Stock.ActivityStreamType activityStreamType);
    }
}
