/*
 * Converts stock movement data rows into logic objects and writes those objects back into rows. On
 * load, the row mapper fills a movement's scalar fields from the row's columns and builds small
 * Location, Storage, PlateOffcut and Tracking objects from the joined name columns. The table
 * mapper runs the row mapper for each row, then attaches full stock article and tracking objects
 * from the lookup tables passed in. On save, one pair of methods copies an IStockMovement onto a
 * new or existing row, and a second pair does the same for an IStockMovementSave. Movement type
 * and origin are stored as trimmed enum description text and read back by matching that text.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Stock;
using System.Xml.Serialization;
using ZalneBex.Enums.Stock;
using NormeLin.Base.StockMovement;
using NormeLin.Base.StockArticle;
using NormeLin.Base.Location;
using NormeLin.Base.Tracking;
using NormeLin.Base.Storage;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using System.Linq.Expressions;
using NormeLin.Base.Stock;
using ValvoNia.Base.Extensions;
using Logic = Jalvavel.Logic;

namespace NormeLin.Base.Providers.Mappers.Stock
{
    using StockMovement = Jalvavel.Logic.Objects.Stock.StockMovement;
    using Location = Jalvavel.Logic.Objects.Base.Location;
    using PlateOffcut = Jalvavel.Logic.Objects.Nesting.PlateOffcut;
    using Tracking = Jalvavel.Logic.Objects.Stock.Tracking;

    public static class StockMovementMapper
    {
       

        #region Standart loading

        /// <summary>
        /// Returns null for a null row; otherwise returns a filled movement. Required ids fall back
        /// to 0 when the column gives no number, while tracking, origin, plate offcut, price and
        /// weight stay nullable. The optional article table is used only when it holds rows, so
        /// callers that leave it out get no StockArticle here.
        /// </summary>
        internal static StockMovement StockMovementRowToStockMovement(this StockMovement_Row stockMovementRow, StockArticle_Table stockArticleTable = null)
        {
            StockMovement stockMovement = null;
            if (stockMovementRow != null)
            {
                // The object comes from the helper, and only the members assigned below are
                // overwritten on it.
                stockMovement = MapperHelper.GetLogicObjectReference<StockMovement>(stockMovementRow);

                stockMovement.Id = stockMovementRow.STM_ID.ToInt32(0);
                stockMovement.CompanyId = stockMovementRow.CPY_ID.ToInt32(0);
                stockMovement.StorageId = stockMovementRow.STR_ID.ToInt32(0);
                stockMovement.LocationId = stockMovementRow.LOC_ID.ToInt32(0);
                stockMovement.TrackingId = stockMovementRow.TRK_ID.ToInt32Nullable();
                stockMovement.OriginId = stockMovementRow.STM_CLE_ORI.ToInt32Nullable();
                stockMovement.Price = stockMovementRow.STM_PRICE_UNIT.ToDoubleNullable();
                stockMovement.Weight = stockMovementRow.STM_WGT.ToDoubleNullable();
                stockMovement.UserName = stockMovementRow.USR_NAM.ToTrimNullable();
                stockMovement.EmployeeName = stockMovementRow.EMP_NAM.ToTrimNullable();
                stockMovement.PlateOffcutId = stockMovementRow.PLO_ID.ToInt32Nullable();
                stockMovement.StockArticleId = stockMovementRow.STA_ID.ToInt32(0);
                stockMovement.MvtDateTime = stockMovementRow.STM_DAT.ToDateTime(true);
                // Type and origin come back by matching the trimmed column text against enum
                // descriptions, which mirrors how the save methods write them.
                stockMovement.MvtType = stockMovementRow.STM_TYP.ToTrim().GetEnumValueFromDescription<StockMovementType>();
                stockMovement.MvtOrigin = stockMovementRow.STM_ORI.ToTrim().GetEnumValueFromDescription<StockMovementOrigin>();
                stockMovement.Length = stockMovementRow.STM_LEN.ToDouble();
                stockMovement.Width = stockMovementRow.STM_WDT.ToDouble();
                stockMovement.Quantity = stockMovementRow.STM_QTY.ToDoubleEx();
                stockMovement.IsFixedPrice = stockMovementRow.STM_PRICE_FIX.ToBoolean();
                // LocationId falls back to 0 when the column is empty, so a movement without a
                // location gets no Location object. Storage is only built inside a location, so a
                // movement with a storage id but no location gets no Storage object either.
                if (stockMovement.LocationId > 0)
                {
                    stockMovement.Location = new Location();
                    stockMovement.Location.Id = stockMovement.LocationId;
                    stockMovement.Location.StorageId = stockMovement.StorageId;
                    stockMovement.Location.Name = stockMovementRow.LOC_NAM.ToTrimNullable();
                    if (stockMovement.Location.StorageId > 0)
                    {
                        stockMovement.Location.Storage = new Logic.Objects.Base.Storage();
                        stockMovement.Location.Storage.Id = stockMovement.Location.StorageId;
                        stockMovement.Location.Storage.Name = stockMovementRow.STR_NAM.ToTrimNullable();
                        // The storage takes the company of the movement, because the row gives it
                        // no company of its own.
                        stockMovement.Location.Storage.CompanyId = stockMovement.CompanyId;
                    }
                }

                // PlateOffcutId is nullable, and a null compared with 0 is false in C#, so .Value
                // is only read when a value exists. The same holds for TrackingId below.
                if(stockMovement.PlateOffcutId > 0)
                {
                    stockMovement.PlateOffcut = new PlateOffcut();
                    stockMovement.PlateOffcut.Id = stockMovement.PlateOffcutId.Value;
                    stockMovement.PlateOffcut.Name = stockMovementRow.PLO_NAM.ToTrimNullable();
                }
                if (stockMovement.TrackingId > 0)
                {
                    stockMovement.Tracking = new Tracking();
                    stockMovement.Tracking.Id = stockMovement.TrackingId.Value;
                    stockMovement.Tracking.Number = stockMovementRow.TRK_NAM.ToTrimNullable();
                }
                // The article is found by its primary key in the given table, and its row goes
                // through StockArticleMapper.
                if (stockMovement.StockArticleId > 0 && stockArticleTable != null && stockArticleTable.Count > 0)
                {
                    stockMovement.StockArticle = StockArticleMapper.StockArticleRowToStockArticle(stockArticleTable.FindPrimaryKey(stockMovement.StockArticleId));
                }
                // The origin decides which row columns fill the generic origin slots. For example,
                // an Order movement gets ORD_NUMBER as OriginDataString and ODT_NUMBER as
                // OriginDataInt1, and a Nesting movement gets NES_BON and BAR_IDT in the two int
                // slots. A Stock movement sets CreationDateTime instead. Any other origin leaves
                // the slots as they are.
                switch (stockMovement.MvtOrigin)
                {
                    case StockMovementOrigin.Order:
                        stockMovement.OriginDataString = stockMovementRow.ORD_NUMBER.ToTrim();
                        stockMovement.OriginDataInt1 = stockMovementRow.ODT_NUMBER.ToInt32(0);
                        break;
                    case StockMovementOrigin.Nesting:
                        stockMovement.OriginDataInt1 = stockMovementRow.NES_BON.ToInt32(0);
                        stockMovement.OriginDataInt2 = stockMovementRow.BAR_IDT.ToInt32(0);
                        break;
                    case StockMovementOrigin.Stock:
                        stockMovement.CreationDateTime = stockMovementRow.DATC.ToDateTime(true);
                        break;
                    case StockMovementOrigin.Shipping:
                        stockMovement.OriginDataString = stockMovementRow.SHP_NAM.ToTrim();
                        break;
                    case StockMovementOrigin.Transshipment:
                        stockMovement.OriginDataString = stockMovementRow.PKG_NUM.ToTrim();
                        break;
                }

                // The certificate and heat texts are read whatever the origin is.
                stockMovement.CertificateNumber = stockMovementRow.CRT_NUMBER.ToStringValue();
                stockMovement.CertificateTypeText = stockMovementRow.CRT_TYPE_TEXT.ToStringValue();
                stockMovement.HeatsText = stockMovementRow.HEATS_TEXT.ToStringValue();
            }
            return stockMovement;
        }

        /// <summary>
        /// Returns null, not an empty list, when the table is null or has no rows. Rows are mapped
        /// in a first pass without the article table. A second pass then sets StockArticle and
        /// Tracking on every movement from the lookup tables, which replaces the Tracking the row
        /// mapper built from TRK_NAM.
        /// </summary>
        public static StockMovementList StockMovementTableToStockMovementsList(this StockMovement_Table stockMovementTable, StockArticle_Table stockArticlesTable, Tracking_Table trackingsTable)
        {
            StockMovementList stockMovementsList = null;

            if (stockMovementTable != null)
            {
                if (stockMovementTable.Count > 0)
                {
                    stockMovementsList = new StockMovementList();

                    foreach (StockMovement_Row stockMovementRow in stockMovementTable)
                    {
                        stockMovementsList.Add(StockMovementRowToStockMovement(stockMovementRow));
                    }

                    foreach(StockMovement stock in stockMovementsList)
                    {
                        // With a null lookup table, the null-conditional passes null to the mapper
                        // instead of calling FindPrimaryKey.
                        stock.StockArticle = StockArticleMapper.StockArticleRowToStockArticle(stockArticlesTable?.FindPrimaryKey((stock.StockArticleId.ToInt32())));
                        stock.Tracking = TrackingMapper.TrackingRowToTracking(trackingsTable?.FindPrimaryKey(stock.TrackingId.ToInt32()));
                    }
                }
            }

            return stockMovementsList;
        }

        #endregion
        #region Save

        #region New Row

        /// <summary>
        /// Builds a row for the table's underlying data table and fills its columns from the
        /// movement. A null weight is stored as 0. This is the only one of the four writers that
        /// writes STM_PRICE_FIX.
        /// </summary>
        internal static StockMovement_Row StockMovementToNewStockMovementRow(this IStockMovement stockMovement, StockMovement_Table stockMovementTable)
        {
            return new StockMovement_Row(stockMovementTable.GetTable())
            {
                LogicObject = stockMovement,
                CPY_ID = stockMovement.CompanyId,
                STM_DAT = stockMovement.MvtDateTime,
                STM_TYP = stockMovement.MvtType.GetDescription().ToTrim(),
                STM_ORI = stockMovement.MvtOrigin.GetDescription().ToTrim(),
                STM_LEN = stockMovement.Length.ToDouble(),
                STM_WDT = stockMovement.Width.ToDouble(),
                STM_QTY = stockMovement.Quantity,
                STM_CLE_ORI = stockMovement.OriginId,
                STR_ID = stockMovement.StorageId,
                LOC_ID = stockMovement.LocationId,
                TRK_ID = stockMovement.TrackingId,
                PLO_ID = stockMovement.PlateOffcutId,
                STA_ID = stockMovement.StockArticleId,
                STM_PRICE_UNIT = stockMovement.Price,
                STM_WGT = stockMovement.Weight.GetValueOrDefault(),
                STM_PRICE_FIX = stockMovement.IsFixedPrice
            };
        }

        #endregion New Row  

        #region Save row (UpdateStockMovementRow)

        /// <summary>
        /// Overwrites the columns of an existing row in place from the movement. It writes the same
        /// columns as the new-row method except STM_PRICE_FIX, so the row keeps its current
        /// fixed-price value. A null weight becomes 0.
        /// </summary>
        public static void StockMovementToStockMovementRow(this IStockMovement stockMovement, StockMovement_Row stockMovementRow)
        {
            // LogicObject links the row back to the object whose values it now holds.
            stockMovementRow.LogicObject = stockMovement;

            stockMovementRow.STM_ORI = stockMovement.MvtOrigin.GetDescription().ToTrim();
            stockMovementRow.STM_TYP = stockMovement.MvtType.GetDescription().ToTrim();

            stockMovementRow.STM_PRICE_UNIT = stockMovement.Price;
            stockMovementRow.STM_CLE_ORI = stockMovement.OriginId;
            stockMovementRow.STM_WDT = stockMovement.Width;
            stockMovementRow.STM_DAT = stockMovement.MvtDateTime;
            stockMovementRow.STM_QTY = stockMovement.Quantity;
            stockMovementRow.CPY_ID = stockMovement.CompanyId;
            stockMovementRow.STA_ID = stockMovement.StockArticleId;
            stockMovementRow.PLO_ID = stockMovement.PlateOffcutId;
            stockMovementRow.LOC_ID = stockMovement.LocationId;
            stockMovementRow.TRK_ID = stockMovement.TrackingId;
            stockMovementRow.STM_LEN = stockMovement.Length;
            stockMovementRow.STR_ID = stockMovement.StorageId;
            stockMovementRow.STM_WGT = stockMovement.Weight.GetValueOrDefault();
        }
        #endregion Save row (UpdateStockMovementRow)

        /// <summary>
        /// Creates a row for the underlying table and fills it through ToRow, so new and existing
        /// rows get the same column mapping.
        /// </summary>
        public static StockMovement_Row ToNewRow(this IStockMovementSave stockMovementSave, StockMovement_Table stockMovementTable)
        {
            StockMovement_Row stockMovementRow = new StockMovement_Row(stockMovementTable.GetTable());
            stockMovementSave.ToRow(stockMovementRow);
            return stockMovementRow;
        }

        /// <summary>
        /// Writes the same columns as the IStockMovement update method, with type and origin stored
        /// as trimmed description text and a null weight stored as 0. LogicObject is set to the
        /// save object itself.
        /// </summary>
        public static void ToRow(this IStockMovementSave stockMovementSave, StockMovement_Row stockMovementRow)
        {
            stockMovementRow.LogicObject = stockMovementSave;
            stockMovementRow.STM_ORI = stockMovementSave.MvtOrigin.GetDescription().ToTrim();
            stockMovementRow.STM_WDT = stockMovementSave.Width;
            stockMovementRow.STM_DAT = stockMovementSave.MvtDateTime;
            stockMovementRow.PLO_ID = stockMovementSave.PlateOffcutId;
            stockMovementRow.STA_ID = stockMovementSave.StockArticleId;
            stockMovementRow.CPY_ID = stockMovementSave.CompanyId;
            stockMovementRow.STR_ID = stockMovementSave.StorageId;
            stockMovementRow.STM_QTY = stockMovementSave.Quantity;
            stockMovementRow.STM_WGT = stockMovementSave.Weight.GetValueOrDefault();
            stockMovementRow.TRK_ID = stockMovementSave.TrackingId;
            stockMovementRow.STM_PRICE_UNIT = stockMovementSave.Price;
            stockMovementRow.LOC_ID = stockMovementSave.LocationId;
            stockMovementRow.STM_TYP = stockMovementSave.MvtType.GetDescription().ToTrim();
            stockMovementRow.STM_CLE_ORI = stockMovementSave.OriginId;
            stockMovementRow.STM_LEN = stockMovementSave.Length;
        }

        #endregion Save
    }
}
