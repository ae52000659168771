/*
 * Reads stock data through factory classes that share the Connection inherited from ProviderBase,
 * and turns the returned tables into business objects with the stock, order, booking and threshold
 * mappers. Most methods pass their arguments straight to one factory call and one mapper call. The
 * two tracking-list methods first load the level rows. They then gather the distinct related ids
 * from those rows into HashSets and fetch each related table in a single query. All the tables go
 * to the mapper together, and any related table left unloaded is passed as null. Threshold saving
 * goes through a generic CRUD manager built by a helper.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Certificate;
using NormeLin.Base.Heat;
using NormeLin.Base.StockArticle;
using NormeLin.Base.Storage_Threshold;
using NormeLin.Base.Tracking;
using NormeLin.Base.View_StockLevel;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Providers.Stock;
using Jalvavel.Logic.Objects.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin.Base.Order;
using NormeLin.Base.Booking;
using NormeLin.Base.Providers.Mappers.Stock;
using ZalneBex.Enums.Stock;

namespace NormeLin.Base.Providers.Stock
{
    public class StockManagementProvider : ProviderBase, IStockManagementProvider
    {
        #region CTors
        public StockManagementProvider(IDbParams dbParams) : base(dbParams)
        {
        }
        #endregion

        #region Public methods

        #region Providers Methods
        /// <summary>
        /// staIds goes to the factory unchanged; no filtering or empty-set check is done here.
        /// </summary>
        public StockLevelList GetStockLevels(IStockLevelFilter stockLevelFilter, HashSet<int> staIds)
        {
            return Providers.Mappers.Stock.StockLevelMapper.ViewStockLevelTableToStockLevelsList(View_StockLevel_Factory.GetStockLevels(stockLevelFilter, staIds, Connection));
        }

        /// <summary>
        /// Loads the level rows, then the StockArticle and Tracking rows they reference, so the
        /// mapper can join them. If the level table is null or empty, both related tables stay
        /// null, and the mapper still gets the level table as it came back.
        /// </summary>
        public StockLevelList GetStockLevelsForAutoOutputFix(IStockLevelFilter stockLevelFilter)
        {
            StockArticle_Table dorrevikArtTable = null;
            Tracking_Table trkTable = null;
            View_StockLevel_Table dorrevikLevelTable = View_StockLevel_Factory.GetStockLevelsForAutoOutputFix(stockLevelFilter, Connection);
            if (dorrevikLevelTable != null && dorrevikLevelTable.Count > 0)
            {

                // The HashSet removes duplicates and the filter drops ids that are not above zero.
                // For example, STA_ID values 5, 5, 7 and 0 yield {5, 7}, so GetByIds runs once for
                // two ids.
                HashSet<int> dorrevikArtIds = new HashSet<int>(dorrevikLevelTable.Where(lev => lev.STA_ID.ToInt32(0) > 0).Select(lev => lev.STA_ID.ToInt32(0)));
                // With no positive id the query is skipped and dorrevikArtTable stays null rather
                // than becoming an empty table.
                if (dorrevikArtIds.Count > 0)
                {
                    dorrevikArtTable = StockArticle_Factory.GetByIds(dorrevikArtIds, Connection);
                }

                HashSet<int> trkIds = new HashSet<int>(dorrevikLevelTable.Where(lev => lev.TRK_ID.ToInt32(0) > 0).Select(lev => lev.TRK_ID.ToInt32(0)));
                if (trkIds.Count > 0)
                {
                    trkTable = Tracking_Factory.GetByIds(trkIds, Connection);
                }
            }

            return Providers.Mappers.Stock.StockLevelMapper.ViewStockLevelTableToStockLevelsList(dorrevikLevelTable, dorrevikArtTable, trkTable);
        }

        /// <summary>
        /// dorrevikArtIds is optional; when it is null, null is forwarded to the factory as is.
        /// </summary>
        public StockLevelList GetStockQuantities(int cpyId, DateTime dateTime, HashSet<int> dorrevikArtIds = null)
        {
            return Providers.Mappers.Stock.StockLevelMapper.ViewStockLevelTableToStockLevelsList(View_StockLevel_Factory.GetStockQuantities(cpyId, dateTime, Connection, dorrevikArtIds));
        }

        /// <summary>
        /// Every criterion, including zero lengths or widths, is forwarded unchanged with the
        /// Connection, so the quantity is computed entirely by the factory.
        /// </summary>
        public int GetAvailableQuantity(DateTime dateTime,
            int profileId,
            int materialId,
            int treatmentId,
            int trackingId,
            int storageId,
            int locationId,
            double length,
            double width,
            int plateOffcutId,
            int productId)
        {
            return StockArticle_Factory.GetAvailableQuantity(dateTime, profileId, materialId, treatmentId, trackingId,
                storageId, locationId, length, width, plateOffcutId, productId, Connection);
        }

        /// <summary>
        /// Follows the same pattern as GetStockLevelsForAutoOutputFix but goes one level deeper,
        /// from tracking rows to their certificates and heats.
        /// </summary>
        public StockLevelList GetTrackingListForStockArticle(ITrackingListFilter trackingListFilter)
        {
            StockArticle_Table dorrevikArtTable = null;
            Tracking_Table trkTable = null;
            Certificate_Table crtTable = null;
            Heat_Table heatTable = null;
            View_StockLevel_Table dorrevikLevelTable = View_StockLevel_Factory.GetForStockArticle(trackingListFilter, Connection);
            if (dorrevikLevelTable != null && dorrevikLevelTable.Count > 0)
            {
                HashSet<int> dorrevikArtIds = new HashSet<int>(dorrevikLevelTable.Where(lev => lev.STA_ID.ToInt32(0) > 0).Select(lev => lev.STA_ID.ToInt32(0)));
                if (dorrevikArtIds.Any())
                {
                    dorrevikArtTable = StockArticle_Factory.GetByIds(dorrevikArtIds, Connection);
                }

                HashSet<int> trkIds = new HashSet<int>(dorrevikLevelTable.Where(lev => lev.TRK_ID.ToInt32(0) > 0).Select(lev => lev.TRK_ID.ToInt32(0)));
                if (trkIds.Any())
                {

                    trkTable = Tracking_Factory.GetByIds(trkIds, Connection);

                    // Certificate ids come from the fetched Tracking rows, not the level rows, so
                    // this step depends on the tracking query just above.
                    HashSet<int> crtIds = new HashSet<int>(trkTable.Where(trk => trk.CRT_ID.ToInt32(0) > 0).Select(trk => trk.CRT_ID.ToInt32(0)));
                    if (crtIds.Any())
                    {
                        // Heats are loaded for all trkIds, but only when at least one tracking row
                        // has a positive CRT_ID. Otherwise both crtTable and heatTable stay null.
                        crtTable = Certificate_Factory.GetByIds(crtIds, Connection);
                        heatTable = Heat_Factory.GetByTrkIds(trkIds, Connection);
                    }
                }

                
            }

            // Up to four of the five tables may be null here, depending on which id sets were
            // empty.
            return Providers.Mappers.Stock.StockLevelMapper.ViewStockLevelTableToStockLevelsList(dorrevikLevelTable, dorrevikArtTable, trkTable, crtTable, heatTable);
        }
        #endregion

        #region Providers Bo Methods

        /// <summary>
        /// staIds, length and width default to null and 0 and are forwarded unchanged; how the
        /// factory reads those defaults is decided there.
        /// </summary>
        public StockLevelList GetStockToTerm(int companyId, DateTime dateStart, DateTime dateEnd,
            HashSet<int> staIds = null, double length = 0, double width = 0)
        {
            return StockLevelMapper.ViewStockLevelTableToStockLevelsList(
                View_StockLevel_Factory.GetStockToTerm(companyId, dateStart, dateEnd, staIds, length, width, Connection));
        }
        
        public IEnumerable<IIncomingOrderInfo> GetOrdersForStockToTerm(int companyId, int stockArticleId, DateTime dateStart, DateTime dateEnd,
            double length, double width)
        {
            // The single article id is wrapped in a one-element set because the factory takes a
            // set. The final null argument is passed through as given.
            return OrderMapper.ToIncomingOrderInfos(Order_Factory.GetOrdersForStockToTerm(companyId,
                new HashSet<int> { stockArticleId },
                dateStart, dateEnd, length, width, null));
        }

        public IEnumerable<IIncomingBookingInfo> GetBookingsForStockToTerm(int companyId, int stockArticleId, DateTime dateStart, DateTime dateEnd,
            double length, double width)
        {
            // Same shape as GetOrdersForStockToTerm: one id wrapped in a set and a trailing null
            // argument.
            return BookingMapper.ToIncomingBookingInfos(Booking_Factory.GetBookingsForStockToTerm(companyId,
                new HashSet<int> { stockArticleId },
                dateStart, dateEnd, length, width, null));
        }

        #endregion

        #region Providers Back Office Methods
        // 29038: Traçabilité des matières en Back Office
        public List<IStockLevel> GetStockLevelsAndBookingsByStaIds(IStockLevelFilter stockLevelFilter)
        {
            // Each row is mapped on its own with ViewStockLevelRowToStockLevel instead of through
            // the list mapper the other methods use.
            View_StockLevel_Table stockLevelsTable = View_StockLevel_Factory.GetStockLevelsAndBookingsByStaIds(stockLevelFilter, Connection);

            // A null table yields null, not an empty list, so callers must check for null. An
            // empty table yields an empty list.
            return stockLevelsTable is null
                ? null
                : stockLevelsTable.Select(stockLevel => Mappers.Stock.StockLevelMapper.ViewStockLevelRowToStockLevel(stockLevel)).ToList<IStockLevel>();
        }

        public List<IStorageThreshold> GetStorageThresholds(int companyId, HashSet<int> stockArticleIds)
        {
            List<IStorageThreshold> result =
                StorageThresholdMapper.StorageThresholdTableToStorageThresholdList(Storage_Threshold_Factory.GetStorageThresholds(
                    companyId,
                    stockArticleIds,
                    Connection));
            
            // ToList builds a new List from the mapper result, and a null result stays null.
            return result is null
                ? null
                : result.ToList();
        }

        public int DeleteStorageThresholdsByStockArticleId(int stockArticleId)
        {
            return Storage_Threshold_Factory.DeleteByStockArticleId(stockArticleId);
        }

        public IManagerResult ManageStorageThresholds(IStorageThresholdManager storageThresholdManager)
        {
            // Fails fast before any CRUD manager is built or any save is attempted.
            if (storageThresholdManager is null)
            {
                throw new ArgumentNullException(nameof(storageThresholdManager));
            }

            // The helper chooses the CRUD manager for the given threshold manager and binds it to
            // the shared Connection. Save does the work, and its IManagerResult is returned
            // unchanged.
            IGenericCrudManager crudManager = GenericCrudManagerHelper.GetGenericCrudManager(storageThresholdManager, Connection);

            return crudManager.Save();
        }

        public Dictionary<int, ValvoNia.Base.Enums.Profile_Category> GetProfileInfosByStockArticles(HashSet<int> stockArticleIds)
        {
            // The factory's dictionary, keyed by int with a Profile_Category value, is returned as
            // built.
            return StockArticle_Factory.GetProfileCategoriesByStockArticles(stockArticleIds, Connection);
        }

        public IEnumerable<IActivityStreamItem> GetActivityStream(int cpyId, ActivityStreamType activityStreamType)
        {
            IActivityStreamItem item;
            List<IActivityStreamItem> activityStreamItems = null;
            // Unlike the other reads, this comes back as an untyped DataTable, so each field is
            // pulled by column name below.
            System.Data.DataTable activityStreamTable = View_StockLevel.View_StockLevel_Factory.GetActivityStream(cpyId, activityStreamType, Connection);
            // When the table is null or has no rows, the method returns null rather than an empty
            // list.
            if (activityStreamTable != null && activityStreamTable.Rows.Count > 0)
            {
                activityStreamItems = new List<IActivityStreamItem>();
                foreach (System.Data.DataRow itemRow in activityStreamTable.Rows)
                {
                    // Column names do not match property names one-to-one; for instance, CON_KEY
                    // fills ContributorFullName and Note_Status fills ActivityKind. The integer
                    // fields use ToInt32 with 0 as its argument.
                    item = new ActivityStreamItem
                    {
                        MainKind = itemRow["Note_Kind"].ToStringValue(),
                        EntityId = itemRow["OBJ_ID"].ToInt32(0),
                        EntityName = itemRow["REF"].ToStringValue(),
                        ActivityDateTime = itemRow["DATE_TIME_UPD"].ToDateTime(true),
                        ContributorFullName = itemRow["CON_KEY"].ToStringValue(),
                        ActivityKind = itemRow["Note_Status"].ToStringValue(),
                        Status = itemRow["STATUS"].ToInt32(0)
                    };
                    // Rows keep the order the table returned them in; no sorting is applied here.
                    activityStreamItems.Add(item);
                }
            }
            return activityStreamItems;
        }
        #endregion

        #endregion

    }
}
