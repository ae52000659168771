/*
 * Reads shipping data for destocking and dashboards, and applies a prepared destock in one
 * database transaction. DestockShippingProducts takes a manager object that already holds the
 * stock movements, project links, booking updates and deletions, and the shipment and package
 * detail ids to flag. It loads or creates the matching tables, writes new rows and field changes,
 * saves them together, lets an optional callback adjust the saved movements, optionally reprices
 * them and only then commits. The other methods hand their arguments to the table factories on the
 * inherited Connection and map the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin.Base.StockMovement;
using NormeLin.Base.StockMovementProject;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Booking;
using NormeLin.Base.Providers;
using NormeLin.Base.Providers.Mappers.Stock;
using NormeLin.Plm.Providers.Mappers.Ship;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Providers.Ship;
using Jalvavel.Logic.Objects.Ship;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;

namespace NormeLin.Plm.Providers.Ship
{
    internal class ShipmentProvider : ProviderBase, IShipmentProvider
    {
        public ShipmentProvider(IDbParams dbParams) : base(dbParams) { }

        #region GetX functions

        /// <summary>
        /// All filters go unchanged to ShipmentDet_Factory, which decides what
        /// withPackageShipmentDetail changes; the returned rows are mapped to IShippingProduct
        /// objects.
        /// </summary>
        public List<IShippingProduct> GetShippingProductToDestock(int companyId, HashSet<int> shipmentIds, HashSet<int> packageIds, bool withPackageShipmentDetail)
            => ShipmentMapper.ToShippingProductPocoList(
                ShipmentDet_Factory.GetShippingProductToDestock(
                    companyId, shipmentIds, packageIds, withPackageShipmentDetail, Connection));

        #endregion GetX functions

        #region Destock functions

        /// <summary>
        /// Returns true only once the transaction is committed. It returns false without writing
        /// anything when no stock movements are listed, even if bookings, deletions or detail ids
        /// are pending. An exception thrown inside, such as the LogicException for a missing row,
        /// happens before Commit, so nothing from the destock is committed.
        /// </summary>
        public bool DestockShippingProducts(IShippingProductsDestockManager shippingProductsDestockManager)
        {
            bool result = false;

            // A null list counts the same as an empty one, so each flag is true only for a list
            // with at least one entry.
            bool haveStockMovementsToCreate = shippingProductsDestockManager.StockMovementToCreateKeyList?.Any() ?? false;
            bool haveStockMovementProjectsToCreate = shippingProductsDestockManager.StockMovementProjectToCreateList?.Any() ?? false;
            bool haveBookingsToUpdate = shippingProductsDestockManager.BookingToUpdateKeyList?.Any() ?? false;
            bool haveBookingsToDelete = shippingProductsDestockManager.BookingToDeleteIds?.Any() ?? false;
            bool haveShipmentDetailsToUpdate = shippingProductsDestockManager.ShipmentDetailToStockIds?.Any() ?? false;
            bool havePackageDetailsToUpdate = shippingProductsDestockManager.PackageDetailToStockIds?.Any() ?? false;

            if (haveStockMovementsToCreate)
            {
                // Every table and command below shares this transaction; the using block disposes
                // it whether or not Commit was reached.
                using (DbTransactionManager transactionManager = new DbTransactionManager(Connection))
                {
                    SP_Database database = new SP_Database(transactionManager)
                    {
                        UseListConnectionsForDbcExec = true
                    };

                    #region Charge tables

                    StockMovement_Table stockMovement_Table = default;
                    StockMovementProject_Table stockMovementProject_Table = default;
                    Booking_Table bookingTable = default;  
                    ShipmentDet_Table shipmentDetTable = default;
                    PackageDet_Table packageDetTable = default;

                    stockMovement_Table = StockMovement_Factory.GetEmptyTable(Connection);
                    database.Add(stockMovement_Table);

                    if (haveStockMovementProjectsToCreate)
                    {
                        stockMovementProject_Table = StockMovementProject_Factory.GetEmptyTable(Connection);
                        database.Add(stockMovementProject_Table);
                        // Declares that STM_ID in the project table refers to STM_ID in the stock
                        // movement table, linking the two tables in this database object before
                        // either is saved.
                        database.AddDependency(stockMovementProject_Table, new[] { StockMovement_Row.STM_ID_FIELD }, stockMovement_Table, new[] { StockMovement_Row.STM_ID_FIELD });
                    }

                    if (haveBookingsToUpdate)
                    {
                        // Bookings are read by the keys of the update list so each can be found by
                        // primary key in the loop below.
                        bookingTable = Booking_Factory.GetByIds(shippingProductsDestockManager.BookingToUpdateKeyList.GetKeys(), Connection);
                        database.Add(bookingTable);
                    }

                    if (haveShipmentDetailsToUpdate)
                    {
                        shipmentDetTable = ShipmentDet_Factory.GetByIds(shippingProductsDestockManager.ShipmentDetailToStockIds, Connection);
                        database.Add(shipmentDetTable);
                    }

                    if (havePackageDetailsToUpdate)
                    {
                        packageDetTable = PackageDet_Factory.GetByIds(shippingProductsDestockManager.PackageDetailToStockIds, Connection);
                        database.Add(packageDetTable);
                    }

                    if (haveBookingsToDelete)
                    {
                        // Deletions are not loaded as a table; a delete command is queued on the
                        // database object's dbcExecBeforeFirstTable list instead.
                        database.dbcExecBeforeFirstTable.Add(Booking_Factory.GetDeleteByIdsCommand(shippingProductsDestockManager.BookingToDeleteIds, Connection));
                    }
                    #endregion Charge tables

                    #region Update tables

                    // Stock movements
                    foreach (IStockMovementSave stockMovementToSave in shippingProductsDestockManager.StockMovementToCreateKeyList)
                    {
                        StockMovement_Row stockMovement_Row = StockMovementMapper.ToNewRow(stockMovementToSave, stockMovement_Table);
                        stockMovement_Table.NewRow(stockMovement_Row);
                        // The new row's STM_ID is written back to the save object because the
                        // project loop reads it, so this loop must run first.
                        stockMovementToSave.Id = stockMovement_Row.STM_ID.ToInt32();
                    }

                    // Stock movements project
                    if (haveStockMovementProjectsToCreate)
                    {
                        foreach (IStockMovementProject stockMovementProjectToCreate in shippingProductsDestockManager.StockMovementProjectToCreateList)
                        {
                            // On entry StockMovementId is the indexer argument into
                            // StockMovementToCreateKeyList, not a database id, and it is replaced
                            // by that entry's Id. For example, a project link holding 2 takes the
                            // Id that the movement loop gave entry 2.
                            stockMovementProjectToCreate.StockMovementId = shippingProductsDestockManager.StockMovementToCreateKeyList[stockMovementProjectToCreate.StockMovementId].Id;
                            StockMovementProject_Row stockMovementProject_Row = StockMovementProjectMapper.StockMovementProjectToNewStockMovementProjectRow(stockMovementProjectToCreate, stockMovementProject_Table);
                            stockMovementProject_Table.NewRow(stockMovementProject_Row);
                        }
                    }

                    // Bookings
                    if (haveBookingsToUpdate)
                    {
                        foreach (IBookingSave bookingToSave in shippingProductsDestockManager.BookingToUpdateKeyList)
                        {
                            // Each booking to update must be among the rows loaded above; a
                            // missing one throws and stops the destock before anything is saved.
                            Booking_Row bookingRow = bookingTable.FindPrimaryKey(bookingToSave.Id);

                            if (bookingRow != null)
                            {
                                BookingMapper.ToRow(bookingToSave, bookingRow);
                            }
                            else
                            {
                                throw new LogicException(ErrorCode.ProviderError, "Failed to find booking", $"Cannot find booking with ID ({bookingToSave.Id})");
                            }
                        }
                    }

                    // Shipment details
                    if (haveShipmentDetailsToUpdate)
                    {
                        foreach (int shipmentDetailId in shippingProductsDestockManager.ShipmentDetailToStockIds)
                        {
                            // Each listed shipment detail is flagged by setting SHP_DET_DORREVIK
                            // to 1, written at Save; an id that was not loaded throws.
                            ShipmentDet_Row shipmentDetRow = shipmentDetTable.FindPrimaryKey(shipmentDetailId);

                            if (shipmentDetRow != null)
                            {
                                shipmentDetRow.SHP_DET_DORREVIK = 1;
                            }
                            else
                            {
                                throw new LogicException(ErrorCode.ProviderError, "Failed to find booking", $"Cannot find shipment detail with ID ({shipmentDetailId})");
                            }
                        }
                    }

                    // Package details
                    if (havePackageDetailsToUpdate)
                    {
                        foreach (int packageDetailId in shippingProductsDestockManager.PackageDetailToStockIds)
                        {
                            // Package details follow the same rule: PKG_DET_DORREVIK becomes 1,
                            // and an id that was not loaded throws.
                            PackageDet_Row packageDetRow = packageDetTable.FindPrimaryKey(packageDetailId);

                            if (packageDetRow != null)
                            {
                                packageDetRow.PKG_DET_DORREVIK = 1;
                            }
                            else
                            {
                                throw new LogicException(ErrorCode.ProviderError, "Failed to find booking", $"Cannot find package detail with ID ({packageDetailId})");
                            }
                        }
                    }

                    #endregion Update tables

                    #region Save core tables

                    // Saves every table added to database through the shared transaction.
                    database.Save();

                    // The saved stock movement rows are mapped back to IStockMovement objects;
                    // this list feeds both the callback and the valuation step.
                    List<IStockMovement> postMovementChecker = StockMovementMapper.StockMovementTableToStockMovementsList(stockMovement_Table, null, null)?.ToList<IStockMovement>();

                    if (shippingProductsDestockManager.CheckPostMvtFunction != null)
                    {
                        // The callback gets the saved movements and returns those to rewrite; a
                        // null or empty result skips the second save.
                        var checkedMvt = shippingProductsDestockManager.CheckPostMvtFunction(postMovementChecker);
                        if (checkedMvt != null && checkedMvt.Any())
                        {
                            var database2 = new SP_Database(transactionManager);
                            // Movements to rewrite are read again by Id into a separate table and
                            // saved by a second database object on the same transaction, so they
                            // commit or fail together with the rest.
                            var stockMovement_Table2 = StockMovement_Factory.GetByIds(checkedMvt.Select(mvt => mvt.Id).ToHashSet(), Connection);
                            database2.Add(stockMovement_Table2);

                            foreach (IStockMovement mvt in checkedMvt)
                            {
                                StockMovement_Row stockMovementRow = stockMovement_Table2.FindPrimaryKey(mvt.Id);
                                StockMovementMapper.StockMovementToStockMovementRow(mvt, stockMovementRow);
                            }
                            database2.Save();

                            // Rewritten movements are appended, not substituted, so a movement
                            // returned by the callback appears twice in the list passed to
                            // valuation.
                            postMovementChecker.AddRange(StockMovementMapper.StockMovementTableToStockMovementsList(stockMovement_Table2, null, null)?.ToList());
                        }
                    }

                    #endregion Save core tables
                    
                    #region Valuation

                    // Prices are updated only when valuation is enabled and the type is
                    // WeightedAverageCost; any other type changes nothing here.
                    if (shippingProductsDestockManager.IsValuationEnabled)
                    {
                        if (shippingProductsDestockManager.ValuationType == StockValuationType.WeightedAverageCost)
                        {
                            StockMovement_Factory.UpdateStockMovementsPriceWithPMP(postMovementChecker, Connection);
                        }
                    }

                    #endregion Valuation

                    // Commit comes after the saves, the callback and valuation, so a failure in
                    // any of them leaves the whole destock uncommitted.
                    transactionManager.Commit();

                    result = true;
                }
            }

            return result;
        }

        #endregion

        public List<IShipment> GetShipmentsForDashboard(int companyId, DateTime startDate, DateTime endDate)
            => ShipmentMapper.ToPoco(Shipment_Factory.GetForDashboard(companyId, startDate, endDate, Connection));

        public HashSet<int> GetShipmenDetailIdsByPackageDetailIds(HashSet<int> packageDetailIds)
            => ShipmentDet_Factory.GetIdsByPackageDetailIds(packageDetailIds, Connection);
    }
}
