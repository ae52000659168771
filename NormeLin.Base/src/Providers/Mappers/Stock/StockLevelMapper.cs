/*
 * Turns rows of a stock-level view into logic StockLevel objects, and a whole view table into a
 * StockLevelList. The row method spreads the flat view columns over nested PlateOffcut, Tracking,
 * Location, Storage, Project and Contract objects. The table method first maps every row with the
 * row method. Then, only when a stock-article or tracking table with rows is passed, it walks the
 * list a second time and replaces each level's StockArticle and Tracking with objects found by
 * primary key. The certificate and heat tables are used only through a tracking whose
 * CertificateId is positive.
 */
using NormeLin.Base.Certificate;
using NormeLin.Base.Heat;
using NormeLin.Base.StockArticle;
using NormeLin.Base.Tracking;
using NormeLin.Base.View_StockLevel;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.ProjectManager;
using System.Linq;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock;
using Logic = Jalvavel.Logic;
using Model = ZalneBex;

namespace NormeLin.Base.Providers.Mappers.Stock
{
    internal static class StockLevelMapper
    {
        /// <summary>
        /// Mapping: View_StockLevel_Row=>StockLevel
        /// </summary>
        /// <param name="stockLevelRow"></param>
        /// <returns>StockLevel</returns>
        internal static Logic.Objects.Stock.StockLevel ViewStockLevelRowToStockLevel(View_StockLevel_Row stockLevelRow)
        {
            // A null row maps to null instead of an empty StockLevel.
            if (stockLevelRow == null)
                return null;
            var stockArticle = MapperHelper.GetLogicObjectReference<Logic.Objects.Stock.StockLevel>(stockLevelRow);
            //StockLevel
            #region Id links
            stockArticle.PlateOffcutId = stockLevelRow.PLO_ID.ToInt32Nullable();
            stockArticle.StockArticleId = stockLevelRow.STA_ID.ToInt32();
            #endregion
            //Dependants
            #region PlateOffcut
            stockArticle.PlateOffcut = new Logic.Objects.Nesting.PlateOffcut();
            // A PlateOffcut is always attached, even when the row has no offcut id, so callers get
            // an empty PlateOffcut rather than null; Id, Name and Weight are filled only when
            // PLO_ID gives a value.
            if (stockArticle.PlateOffcutId != null)
            {
                stockArticle.PlateOffcut.Id = stockArticle.PlateOffcutId.ToInt32();
                stockArticle.PlateOffcut.Name = stockLevelRow.PLO_NAM.ToTrimNullable();
                stockArticle.PlateOffcut.Weight = stockLevelRow.PLO_PDS.ToDoubleEx();
            }
            #endregion
            //Other fields

            #region Tracking
            stockArticle.TrackingId = stockLevelRow.TRK_ID.ToInt32();
            // A Tracking is built only for a positive TRK_ID and carries just Id and Number; the
            // table method may later replace it with a full Tracking from a tracking table.
            if (stockArticle.TrackingId > 0)
            {
                stockArticle.Tracking = new Logic.Objects.Stock.Tracking();
                stockArticle.Tracking.Id = stockArticle.TrackingId;
                stockArticle.Tracking.Number = stockLevelRow.TRK_NAM.ToTrimNullable();
            }
            #endregion


            #region Location

            // Location is always created; its Storage fields are written through Location.Storage,
            // which this method does not create itself.
            stockArticle.LocationId = stockLevelRow.LOC_ID.ToInt32();
            stockArticle.Location = new Logic.Objects.Base.Location();
            stockArticle.Location.Id = stockLevelRow.LOC_ID.ToInt32();
            stockArticle.Location.Name = stockLevelRow.LOC_NAM.ToTrim();
            stockArticle.Location.StorageId = stockLevelRow.STR_ID.ToInt32(); 
            stockArticle.Location.Storage.Id = stockLevelRow.STR_ID.ToInt32();
            stockArticle.Location.Storage.Name = stockLevelRow.STR_NAM.ToTrim();
            stockArticle.Location.Storage.MaxLength = stockLevelRow.STR_MAX_LEN.ToDouble() ;
            #endregion


            #region Quantities
            stockArticle.UniqueBookingId = stockLevelRow.UNIQUE_BOOKING_ID.ToInt32Nullable();
            stockArticle.BookedQuantity = stockLevelRow.BOOKED_QTY.ToDoubleEx();
            stockArticle.StockQuantity = stockLevelRow.STOCK_QTY.ToDoubleEx();
            stockArticle.Length = stockLevelRow.LENGTH.ToDouble();
            stockArticle.PurchReqQuantity = stockLevelRow.PURCH_REQ_QTY.ToDoubleEx();
            stockArticle.AvailableQuantity = stockLevelRow.AVAILABLE_QTY.ToDoubleEx();
            stockArticle.Width = stockLevelRow.WIDTH.ToDouble();
            stockArticle.OrderedQuantity = stockLevelRow.ORDERED_QTY.ToDoubleEx();
            stockArticle.OptionQuantity = stockLevelRow.OPTION_QTY.ToDoubleEx();
            #endregion

            #region Project
            // ProjectId and Project are set only for a positive COM_ID; for zero or a negative
            // value both are left as they are.
            if (stockLevelRow.COM_ID.ToInt32() > 0)
            {
                stockArticle.ProjectId = stockLevelRow.COM_ID.ToInt32();
                stockArticle.Project = new Logic.Objects.ProjectManager.Project();
                stockArticle.Project.Id = stockLevelRow.COM_ID.ToInt32();
                stockArticle.Project.Name = stockLevelRow.COM_NAM.ToTrimNullable();
            }
            #endregion

            #region Contract
            if (stockLevelRow.CNT_ID.ToInt32() > 0)
            {
                // Same rule as Project: Contract is filled only for a positive CNT_ID, and
                // Contract.Id is read back from the ContractId just assigned.
                stockArticle.ContractId = stockLevelRow.CNT_ID.ToInt32();
                stockArticle.Contract = new Logic.Objects.ProjectManager.Contract();
                stockArticle.Contract.Id = stockArticle.ContractId.ToInt32();
                stockArticle.Contract.Name = stockLevelRow.CNT_NAM.ToTrimNullable();
            }
            #endregion

            stockArticle.Weight = stockLevelRow.Weight.ToDoubleNullable();


            #region Certificate and heats

            stockArticle.WeekIndex = stockLevelRow.WeekIndex.ToInt32Nullable();
            // DataType is turned into the StockLevelDataType enum, with that enum's default value
            // as the fallback.
            stockArticle.StockLevelDataType = stockLevelRow.DataType.ToEnumType(default(Model.Enums.Stock.StockLevelDataType));
            // The certificate and heat text columns use null as their fallback rather than an
            // empty string.
            stockArticle.CertificateNumber = stockLevelRow.CRT_NUMBER.ToStringValue(null);
            stockArticle.CertificateTypeText = stockLevelRow.CRT_TYPE_TEXT.ToStringValue(null);
            stockArticle.HeatsText = stockLevelRow.HEATS_TEXT.ToStringValue(null);
            #endregion

            return stockArticle; 
        }

        /// <summary>
        /// The four extra tables are optional. A null view table returns null, and an empty one
        /// returns an empty list with no lookups.
        /// </summary>
        internal static StockLevelList ViewStockLevelTableToStockLevelsList(View_StockLevel_Table stockLevelsTable, StockArticle_Table stockArticlesTable = null, Tracking_Table trackingsTable = null, Certificate_Table certificatesTable = null, Heat_Table heatsTable = null)
        {
            if (stockLevelsTable == null)
                return null;
            var stockLevelsList = new StockLevelList();
            if (stockLevelsTable.Count > 0)
            {
                foreach (View_StockLevel_Row stockLevelRow in stockLevelsTable)
                {
                    stockLevelsList.Add(ViewStockLevelRowToStockLevel(stockLevelRow));
                }

                //Related articles are dependant, neeed to add after adding layouts
                var hasStockArticlesData = stockArticlesTable != null && stockArticlesTable.Any();
                var hasTrackingsData = trackingsTable != null && trackingsTable.Any();

                if (hasStockArticlesData || hasTrackingsData)
                    foreach (var stockLevel in stockLevelsList)
                    {
                        if (hasStockArticlesData)
                        {
                            // Overwrites StockArticle with the article whose primary key equals
                            // StockArticleId.
                            stockLevel.StockArticle = StockArticleMapper.StockArticleRowToStockArticle(stockArticlesTable?.FindPrimaryKey(stockLevel.StockArticleId.ToInt32()));
                        }
                        if (hasTrackingsData)
                        {
                            // Replaces the partial Tracking built from the view with one mapped
                            // from the tracking row keyed by TrackingId; this also runs when
                            // TrackingId is zero.
                            stockLevel.Tracking = TrackingMapper.TrackingRowToTracking(trackingsTable?.FindPrimaryKey(stockLevel.TrackingId.ToInt32()));
                            if (stockLevel.Tracking != null)
                            {
                                // A certificate is looked up only for a positive CertificateId; if
                                // certificatesTable is null, the null-conditional passes null to
                                // the mapper.
                                if (stockLevel.Tracking.CertificateId.ToInt32Nullable() != null &&
                                    stockLevel.Tracking.CertificateId.ToInt32Nullable() > 0)
                                {
                                    stockLevel.Tracking.Certificate = TrackingMapper.CertificateRowToCertificate(certificatesTable?.FindPrimaryKey(stockLevel.Tracking.CertificateId.ToInt32()));
                                    // Heats are attached only when a certificate was resolved, and
                                    // they are filtered by tracking rather than by key: for
                                    // TrackingId 7, every heat row with TRK_ID 7 is collected.
                                    if (stockLevel.Tracking.Certificate != null)
                                        stockLevel.Tracking.Heats = TrackingMapper.HeatRowsToHeatList(heatsTable?.Where(hea => hea.TRK_ID.ToInt32() == stockLevel.TrackingId));
                                }
                            }
                        }
                    }
            }
            return stockLevelsList;
        }


    }
}
