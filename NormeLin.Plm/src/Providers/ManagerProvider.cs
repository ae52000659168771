/*
 * Applies batched changes held by three manager objects to the database. Each public method turns
 * the manager's lists into flags and loads the affected tables by key, or gets an empty table when
 * only new rows are needed. It registers those tables with one SP_Database, queues delete or
 * follow-up commands to run before the first or after the last table, writes the changes into rows
 * through the mappers, and then calls Save. When the booking or heat manager carries only deletes,
 * the table save is skipped and the factory delete methods are called directly. Ids of new rows
 * are copied back onto the caller's objects, so the managers are changed as a side effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalneBex.Enums;

using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Providers;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Objects.Exceptions;
using NormeLin.Base.Booking;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nesting;
using NormeLin.Base.StockArticle;

using ValvoNia.Base.Extensions;
using NormeLin.Base.Providers.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using NormeLin.Plm.Providers.Mappers.Nesting;
using NormeLin.Base.Heat;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Base.Feedback.FeedbackBarStock;
using Jalvavel.Logic.Objects.Feedback;
using NormeLin.Base.Providers.Mappers.Feedback;
using NormeLin.Plm.Ship;

namespace NormeLin.Plm.Providers
{
    /// <summary>
    /// Has no fields of its own; each method reads only its manager argument and the inherited
    /// Connection.
    /// </summary>
    internal class ManagerProvider: NormeLin.Base.Providers.ProviderBase , IManagerProvider
    {

        /// <summary>
        /// Only forwards dbParams to ProviderBase.
        /// </summary>
        public ManagerProvider(Jalvavel.Logic.Objects.IDbParams dbParams)
            : base(dbParams)
        {
        }

        #region IManagerProvider Members

        /// <summary>
        /// Saves booking, stock article and nesting stock changes in one SP_Database save, or runs
        /// deletes and the nesting update alone inside a transaction when nothing is to be saved.
        /// The manager's created bookings, stock articles and nesting stock objects get their new
        /// Ids written back.
        /// </summary>
        public void ManageBookings(IBookingManager bookingManager)
        {
            #region Params control
            if (bookingManager == null)
            {
                throw new ArgumentNullException("bookingManager");
            }
            #endregion

            // Each list may be null; a null or empty list counts as no work, so "?.Any() == true"
            // folds both cases into false.
            bool hasBookingToCreate = bookingManager.BookingToCreateList?.Any() == true;
            bool hasBookingToUpdate = bookingManager.BookingToUpdateKeyList?.Any() == true;
            bool hasNeststkToCreate = bookingManager.NeststkToCreateList?.Any() == true;
            bool hasNeststkToUpdate = bookingManager.NeststkToUpdateList?.Any() == true;

            // Creating stock articles alone is enough to take the save path, even with no booking
            // or nesting stock work; the empty stock article table added further down then carries
            // the new rows.
            bool hasObjectsToSave = hasBookingToCreate == true ||
                                    hasBookingToUpdate == true ||
                                    hasNeststkToCreate == true ||
                                    hasNeststkToUpdate == true ||
                                    bookingManager.StockArticleToCreateKeyList?.Any() == true;

            // Deletes and the nesting update are not part of hasObjectsToSave, so on their own
            // they take the delete-only branch at the end.
            bool hasBookingToDelete = bookingManager.BookingToDeleteList?.Any() == true;
            bool hasStockArticleToCreate = bookingManager.StockArticleToCreateKeyList?.Any() == true;
            bool hasNeststkToDelete = bookingManager.NeststkToDeleteList?.Any() == true;

            // Despite its name, this flag is driven by NestingToUpdateList.
            bool hasProdOrderToUpdate = bookingManager.NestingToUpdateList?.Any() == true;

            // If nothing is to be saved, control goes to the else branch, which handles deletes
            // and the nesting update without loading any table.
            if (hasObjectsToSave == true)
            {  
                #region Table Init
                Booking_Table boo_Tab = null;
                StockArticle_Table sta_Tab = null;
                Neststk_Table nst_Tab = null;
                #endregion
                #region Save data, we don't save in case there are no
                // Tables are registered with this object by db.Add and written together by the
                // single db.Save call further down.
                SP_Database db = new SP_Database(null);

                //We allow to call the delete operations in the same method as the save operation
                db.UseListConnectionsForDbcExec = true;

                #region Bookings
                //Booking delete and update stuff
                if (hasBookingToCreate == true || hasBookingToUpdate == true)
                {
                    // One booking table serves both updates and creations: when updates exist, the
                    // loaded rows are changed and new rows are appended to the same table;
                    // otherwise an empty table receives only the new rows.
                    if (hasBookingToUpdate == true)
                    {
                        boo_Tab = Booking_Factory.GetByIds(bookingManager.BookingToUpdateKeyList.GetKeys(), Connection);
                        db.Add(boo_Tab);
                    }
                    else
                    {
                        boo_Tab = Booking_Factory.GetEmptyTable(Connection);
                        db.Add(boo_Tab);
                    }


                    // The stock article table is loaded here only when bookings are also saved;
                    // otherwise it is created empty in the update section below.
                    if (hasStockArticleToCreate == true)
                    {
                        //Get the stock article, used by the bookings
                        HashSet<int> stockArticlePrimaryKeys = new HashSet<int>(from boo in boo_Tab select boo.STA_ID.ToInt32(0));
                        // The ids the bookings already point to are combined with
                        // UsedStockArticleIdList, and the HashSet drops duplicates, so each stock
                        // article row is loaded once.
                        if (bookingManager.UsedStockArticleIdList?.Any() == true)
                        {
                            stockArticlePrimaryKeys.UnionWith(bookingManager.UsedStockArticleIdList);
                        }

                        //Get the data
                        if (stockArticlePrimaryKeys != null && stockArticlePrimaryKeys.Any() == true)
                        {
                            // The set is never null here; the empty check only matters when the
                            // booking table has no rows and no used ids were given, for example
                            // when only creations exist.
                            sta_Tab = StockArticle_Factory.GetByIds(stockArticlePrimaryKeys, Connection);
                        }
                        else
                        {
                            sta_Tab = StockArticle_Factory.GetEmptyTable(Connection);
                        }
                        db.Add(sta_Tab);

                        // Links the booking STA_ID column to the stock article STA_ID column so
                        // that the save treats the two registered tables as related.
                        db.AddDependency(boo_Tab, new string[] { BookingConstants.COL_STA_ID }, sta_Tab, new string[] { StockArticleConstants.COL_STA_ID }, "");
                    }

                }
                #endregion Bookings
                #region Nesttok
                //Neststk update
                if (hasNeststkToUpdate == true || hasNeststkToCreate == true)
                {
                    // When there are both updates and creations, the loaded table also takes the
                    // new rows, so the else branch is needed only for creation alone.
                    if (hasNeststkToUpdate == true)
                    {
                        nst_Tab = Neststk_Factory.GetByIds(bookingManager.NeststkToUpdateList.Select(nst => nst.Id).ToHashSet(), Connection, null);
                        db.Add(nst_Tab);
                    }
                    else if (hasNeststkToCreate == true)
                    {
                        nst_Tab = Neststk_Factory.GetEmptyTable(Connection);
                        db.Add(nst_Tab);
                    }
                }
                #endregion Nesttok
                #region DBC EXEC BEFORE FIRST TABLE
                //Delete bookings
                if (hasBookingToDelete == true)
                {
                    // Deletes are queued to run before the first table is written rather than run
                    // now, so they happen within the same save as the inserts and updates.
                    db.dbcExecBeforeFirstTable.Add(Booking_Factory.GetDeleteByIdsCommand(bookingManager.BookingToDeleteList, Connection));
                }

                //Delete nesttok
                if (hasNeststkToDelete == true)
                {
                    db.dbcExecBeforeFirstTable.Add(Neststk_Factory.GetDeleteByIdsCommand(bookingManager.NeststkToDeleteList, Connection));
                }
                #endregion DBC EXEC BEFORE FIRST TABLE

                #region DBC EXEC AFTER LAST TABLE
                if (hasProdOrderToUpdate == true)
                {
                    // Runs after the last table, so the nesting update comes after the nesting
                    // stock rows written in this save.
                    db.dbcExecAfterLastTable.Add(Nesting_Factory.GetSetNestingsStockChangeTypeFromNeststkCommand(bookingManager.NestingToUpdateList, Connection));
                }
                #endregion DBC EXEC AFTER LAST TABLE

                #region Update objects. StockArticles, Bookings, Neststk.
                // This must run before the booking loops below, because they read the Id assigned
                // here to resolve negative stock article ids. If StockArticleToCreateKeyList has
                // items but no booking is created or updated, an empty stock article table is used.
                if (hasStockArticleToCreate == true)
                {
                    if (sta_Tab == null)
                    {
                        sta_Tab = StockArticle_Factory.GetEmptyTable(Connection);
                        db.Add(sta_Tab);
                    }
                    // Each new article's Id is read from its new row right away, before Save, so
                    // the booking loops can copy it into bookings that point to this article.
                    foreach (IStockArticle sta in bookingManager.StockArticleToCreateKeyList)
                    {
                        StockArticle_Row row = NormeLin.Base.Providers.Mappers.Stock.StockArticleMapper.ToNewRow(sta, sta_Tab);
                        sta_Tab.NewRow(row);
                        sta.Id = row.STA_ID.ToInt32(0);
                    }
                }

                //Update
                if (hasBookingToUpdate == true)
                {
                    foreach (IBookingSave bok in bookingManager.BookingToUpdateKeyList)
                    {
                        // A negative StockArticleId is the key of an article in
                        // StockArticleToCreateKeyList. For example, StockArticleId -2 looks up the
                        // entry with key -2 and is replaced by that article's Id, which was taken
                        // from its new row above.
                        if (bok.StockArticleId < 0)
                        {
                            bok.StockArticleId = ((IKeyList<int, IStockArticle>)bookingManager.StockArticleToCreateKeyList)[bok.StockArticleId].Id;
                        }

                        // The table was loaded with these same keys, so a missing row means the
                        // booking id is not in the database; Save has not run yet, so the
                        // exception stops the call before anything is written.
                        Booking_Row bok_Row = boo_Tab.FindPrimaryKey(bok.Id);
                        if (bok_Row != null)
                        {
                            NormeLin.Base.Providers.Mappers.Stock.BookingMapper.ToRow(bok, bok_Row);
                        }
                        else
                        {
                            throw new LogicException(ErrorCode.InvalidArguments, "DataError", String.Format("Booking with id: {0} not found", (object)bok.Id));
                        }
                    }
                }

                // New bookings are appended to boo_Tab, which at this point is either the loaded
                // update table or the empty table.
                if (hasBookingToCreate == true)
                {
                    foreach (IBookingSave bookingSave in bookingManager.BookingToCreateList)
                    {
                        if (bookingSave.StockArticleId < 0)
                        {
                            // The same negative-id lookup as in the update loop; it needs the
                            // stock articles to have been added first.
                            bookingSave.StockArticleId = ((IKeyList<int, IStockArticle>)bookingManager.StockArticleToCreateKeyList)[bookingSave.StockArticleId].Id;
                        }

                        Booking_Row bok_Row = NormeLin.Base.Providers.Mappers.Stock.BookingMapper.ToNewRow(bookingSave, boo_Tab);
                        boo_Tab.NewRow(bok_Row);
                        // The Id is set from the new row before Save; the loop after Save then
                        // fills in any booking whose Id is still zero or negative.
                        bookingSave.Id = bok_Row.BOO_ID.ToInt32(0);
                    }
                }

                //Neststk update
                if (hasNeststkToUpdate == true)
                {
                    // nst_Tab was loaded with exactly these ids, so every update should find its
                    // row; if one does not, the exception stops the call before Save.
                    foreach (INeststk update in bookingManager.NeststkToUpdateList)
                    {
                        Neststk_Row nst_Row = nst_Tab.FindPrimaryKey(update.Id);
                        if (nst_Row != null)
                        {
                            NeststkMapper.NeststkToNeststkRow(update, nst_Row);
                        }
                        else
                        {
                            throw new LogicException(ErrorCode.InvalidArguments, "DataError", String.Format("Neststkt with id: {0} not found", (object)update.Id));
                        }
                    }
                }

                //Neststk creation
                if (hasNeststkToCreate == true)
                {
                    // When updates also exist, new rows go into the loaded table, since that table
                    // is kept and the empty one is not created.
                    foreach (INeststk cut in bookingManager.NeststkToCreateList)
                    {
                        Neststk_Row row = NeststkMapper.NeststkToNewNeststkRow(cut, nst_Tab);
                        nst_Tab.NewRow(row);
                        cut.Id = row.NST_ID.ToInt32(0);
                    }
                }
                #endregion Update objects. StockArticles, Bookings, Neststk.

                //Save database
                db.Save();

                //Update the objects with primary keys
                if (hasBookingToCreate == true)
                {
                    // Every row in boo_Tab is visited, updated ones included, but only objects
                    // whose Id is zero or negative are changed, so updated bookings keep their
                    // Ids.
                    foreach (Booking_Row boo in boo_Tab)
                    {
                        IBookingSave book = boo.LogicObject as IBookingSave;
                        if (book != null)
                        {
                            if (book.Id <= 0)
                            {
                                book.Id = boo.BOO_ID.ToInt32(0);
                            }
                        }
                    }
                }
                #endregion Save data
            }
            else
            {
                // Reached only when there is nothing to insert or update; hasDelete here also
                // covers the nesting update, which is not a delete.
                bool hasDelete = hasBookingToDelete == true || hasNeststkToDelete == true || hasProdOrderToUpdate == true;
                if (hasDelete == true)
                {
                    #region Delete only
                    // The deletes and the nesting update share one transaction and are committed
                    // together only after all of them have run.
                    using (DbTransactionManager manager = new DbTransactionManager(Connection))
                    {
                        //First we empty the old ones
                        if (hasBookingToDelete == true)
                        {
                            // Bookings are deleted first, then nesting stocks, then the nestings
                            // are updated, in the same order as the queued commands in the save
                            // path.
                            Booking_Factory.DeleteByIds(bookingManager.BookingToDeleteList, Connection);
                        }

                        //Delete nesttok
                        if (hasNeststkToDelete == true)
                        {
                            Neststk_Factory.DeleteByIds(bookingManager.NeststkToDeleteList, Connection);
                        }

                        //Prodorders
                        if (hasProdOrderToUpdate == true)
                        {
                            Nesting_Factory.SetNestingsStockChangeTypeFromNeststk(bookingManager.NestingToUpdateList, Connection);
                        }

                        // Commit is reached only if no call above throws.
                        manager.Commit();
                    }
                    #endregion Delete only
                }
            }
        }

        /// <summary>
        /// Saves created and updated heats together with nesting stock updates in one SP_Database
        /// save, or only deletes heats when there is nothing to save. Unlike ManageBookings,
        /// heatManager is not checked for null.
        /// </summary>
        public void ManageHeats(IHeatManager heatManager)
        {
            #region Save data, we don't save in case there are no
            // Each list may be null or empty; both cases count as no work.
            bool hasCreate = heatManager.ToCreateList?.Any() == true;
            bool hasUpdate = heatManager.ToUpdateList?.Any() == true;
            // Deletes are not part of this flag; when saving happens they are queued into the same
            // save, and when nothing else is to be done they run alone in the final else-if.
            bool hasUpdates = hasCreate == true || hasUpdate == true;
            bool hasDelete = heatManager.ToDeleteList?.Any() == true;
            bool hasNeststkUpdates = heatManager.NeststkToUpdateList?.Any() == true;

            // When NeststkToUpdateList has items but nothing is created, updated or deleted, the
            // combined save still runs and those nesting stock changes are saved.
            if (hasUpdates == true || hasNeststkUpdates == true)
            {
                //Data and table init
                SP_Database db = new SP_Database(null);
                Neststk_Table nst_Tab = null;

                //We allow to call the delete operations in the same method as the save operation
                db.UseListConnectionsForDbcExec = true;

                #region Heats
                //Heats update
                Heat_Table heat_Tab = null;

                // The heat table is always registered, loaded by the update keys or created empty,
                // so heat_Tab is never null in the loops below.
                if (hasUpdate == true)
                {
                    heat_Tab = Heat_Factory.GetByIds(heatManager.ToUpdateList.GetKeys(), Connection);
                }
                else
                {
                    heat_Tab = Heat_Factory.GetEmptyTable(Connection);
                }

                db.Add(heat_Tab);
                #endregion Heats

                #region Neststks
                //Neststk update
                if (hasNeststkUpdates == true)
                {
                    // The nesting stock table is loaded by the ids of the objects to update;
                    // duplicate ids are removed by ToHashSet.
                    nst_Tab = Neststk_Factory.GetByIds((heatManager.NeststkToUpdateList.Select(nst => nst.Id)).ToHashSet(), Connection, null);
                    db.Add(nst_Tab);
                }
                #endregion Neststks

                #region DBC EXEC BEFORE FIRST TABLE
                //Delete heats
                if (hasDelete == true)
                {
                    // Heat deletes run before the first table is written, within the same save as
                    // the updates and creations.
                    db.dbcExecBeforeFirstTable.Add(Heat_Factory.GetDeleteByIdsCommand(heatManager.ToDeleteList, Connection));
                }
                #endregion DBC EXEC BEFORE FIRST TABLE

                #region Update objects. Heats, Neststk.
                //Update
                if (hasUpdate == true)
                {
                    // ToUpdateList is keyed by heat id; each key is looked up in the loaded table
                    // and its heat is mapped onto the matching row.
                    foreach (Int32 key in heatManager.ToUpdateList.GetKeys())
                    {
                        Heat_Row heat_Row = heat_Tab.FindPrimaryKey(key);

                        if (heat_Row != null)
                        {
                            TrackingMapper.HeatToHeatRow(heatManager.ToUpdateList[key], heat_Row);
                        }
                        else
                        {
                            // The table was loaded with these keys, so a missing row means the
                            // heat id is not in the database; Save has not run yet.
                            throw new LogicException(ErrorCode.InvalidArguments, "DataError", String.Format("Heat with id: {0} not found", (object)key));
                        }
                    }
                }

                //Create
                if (hasCreate == true)
                {
                    // Unlike new bookings, new heats do not get their Id from the row before Save;
                    // they receive it only in the loop after Save.
                    foreach (IHeat heat in heatManager.ToCreateList)
                    {
                        Heat_Row row = TrackingMapper.HeatToNewHeatRow(heat, heat_Tab);
                        heat_Tab.NewRow(row);
                    }
                }

                //Neststk update
                if (hasNeststkUpdates == true)
                {
                    // The same row lookup and mapping as the nesting stock update in
                    // ManageBookings.
                    foreach (INeststk update in heatManager.NeststkToUpdateList)
                    {
                        Neststk_Row nst_Row = nst_Tab.FindPrimaryKey(update.Id);
                        if (nst_Row != null)
                        {
                            NeststkMapper.NeststkToNeststkRow(update, nst_Row);
                        }
                        else
                        {
                            throw new LogicException(ErrorCode.InvalidArguments, "DataError", String.Format("Neststkt with id: {0} not found", (object)update.Id));
                        }
                    }
                }
                #endregion Update objects. Heats, Neststk.

                //Save database
                db.Save();

                //Update the objects with primary keys
                if (hasCreate == true)
                {
                    // All rows of heat_Tab are visited, loaded ones included; only heats whose Id
                    // is still zero or negative get the saved HEA_ID.
                    foreach (Heat_Row heat in heat_Tab)
                    {
                        IHeat tracking = heat.LogicObject as IHeat;
                        if (tracking != null)
                        {
                            if (tracking.Id <= 0)
                            {
                                tracking.Id = heat.HEA_ID.ToInt32(0);
                            }
                        }
                    }
                }
                #endregion Save data
            }
            //Delete
            else if (hasDelete == true)
            {
                // Delete-only path: runs directly on Connection, with no SP_Database and no
                // DbTransactionManager, unlike the delete-only path in ManageBookings.
                Heat_Factory.DeleteByIds(heatManager.ToDeleteList, Connection);
            }
        }

        /// <summary>
        /// Resets flags on shipment and package details and updates feedback bar stock rows for the
        /// given ids, all in one transaction. Nothing at all is done when the three lists are null
        /// or empty.
        /// </summary>
        public void ManageDeleteStockMovement(IDeleteStockMovementManager deleteStockMovementManager)
        {
            bool hasShipmentToUpdate = deleteStockMovementManager.ShipmentDetailIdToResetList?.Any() == true;
            bool hasPackageDetailToUpdate = deleteStockMovementManager.PackageDetailIdToResetList?.Any() == true;
            bool hasFeedbackBarStockToUpdate = deleteStockMovementManager.FeedbackBarStockToUpdateList?.Any() == true;

            if (hasShipmentToUpdate == true || hasPackageDetailToUpdate == true || hasFeedbackBarStockToUpdate == true)
            {
                #region Save data, we don't save in case there are no
                // Here the transaction manager is passed to SP_Database, so the save and the
                // commit below belong to the same transaction; the other two methods pass null.
                using (DbTransactionManager manager = new DbTransactionManager(Connection))
                {
                    //Data and table init
                    SP_Database db = new SP_Database(manager);
                    ShipmentDet_Table spd_Tab = null;
                    PackageDet_Table pcd_Tab = null;
                    FeedbackBarStock_Table fbc_Tab = null;

                    //We allow to call the delete operations in the same method as the save operation
                    db.UseListConnectionsForDbcExec = true;

                    if (hasShipmentToUpdate == true)
                    {
                        // Shipment and package detail tables are loaded directly from the id lists
                        // and registered only when their list has items, so a null table is never
                        // used in the loops below.
                        spd_Tab = ShipmentDet_Factory.GetByIds(deleteStockMovementManager.ShipmentDetailIdToResetList, Connection);
                        db.Add(spd_Tab);
                    }

                    if (hasPackageDetailToUpdate == true)
                    {
                        pcd_Tab = PackageDet_Factory.GetByIds(deleteStockMovementManager.PackageDetailIdToResetList, Connection);
                        db.Add(pcd_Tab);
                    }

                    if (hasFeedbackBarStockToUpdate == true)
                    {
                        // The feedback rows are loaded by the dictionary keys, but below each
                        // value is matched by its own FfcId. A value whose FfcId is not among the
                        // keys finds no row and throws.
                        fbc_Tab = FeedbackBarStock_Factory.GetByIds(deleteStockMovementManager.FeedbackBarStockToUpdateList.Keys.ToHashSet(), Connection);
                        db.Add(fbc_Tab);
                    }

                    #region Update objects.
                    if (hasShipmentToUpdate == true)
                    {
                        //Update the data
                        foreach (Int32 key in deleteStockMovementManager.ShipmentDetailIdToResetList)
                        {
                            ShipmentDet_Row spd_Row = spd_Tab.FindPrimaryKey(key);
                            if (spd_Row != null)
                            {
                                // Only a flag equal to 1 is cleared. A flag that is null or any
                                // other value is left as it is. Example: SHP_DET_DORREVIK = 1 becomes
                                // 0, SHP_DET_DORREVIK = 2 stays 2.
                                if (spd_Row.SHP_DET_DORREVIK.ToInt32(0) == 1)
                                {
                                    spd_Row.SHP_DET_DORREVIK = 0;
                                }
                            }
                            else
                            {
                                throw new LogicException(ErrorCode.InvalidArguments, "DataError", String.Format("ShipmentDetail with id: {0} not found", (object)key));
                            }
                        }
                    }

                    if (hasPackageDetailToUpdate == true)
                    {
                        //Update the data
                        foreach (Int32 key in deleteStockMovementManager.PackageDetailIdToResetList)
                        {
                            PackageDet_Row pcd_Row = pcd_Tab.FindPrimaryKey(key);
                            if (pcd_Row != null)
                            {
                                // Package details follow the same rule as shipment details: only a
                                // flag equal to 1 is set to 0.
                                if (pcd_Row.PKG_DET_DORREVIK.ToInt32(0) == 1)
                                {
                                    pcd_Row.PKG_DET_DORREVIK = 0;
                                }
                            }
                            else
                            {
                                throw new LogicException(ErrorCode.InvalidArguments, "DataError", String.Format("PackageDetail with id: {0} not found", (object)key));
                            }
                        }
                    }

                    if (hasFeedbackBarStockToUpdate == true)
                    {
                        //Update the data
                        foreach (IFeedbackBarStock tableUpdate in deleteStockMovementManager.FeedbackBarStockToUpdateList.Values)
                        {
                            // Matches each value to its row by FfcId, then copies the value onto
                            // that row through the mapper.
                            FeedbackBarStock_Row tbc_Row = fbc_Tab.FindPrimaryKey(tableUpdate.FfcId);
                            if (tbc_Row != null)
                            {
                                FeedbackBarStockMapper.FeedbackBarStockToFeedbackBarStockRow(tableUpdate, tbc_Row);
                            }
                            else
                            {
                                throw new LogicException(ErrorCode.InvalidArguments, "DataError", String.Format("FeedbackBarStock with id: {0} not found", (object)tableUpdate.FfcId));
                            }
                        }
                    }
                    #endregion Update objects.

                    //Save database
                    db.Save();

                    // Commit follows Save, so the row changes are kept only if Save completes; an
                    // exception thrown in the loops above stops the method before Save and Commit.
                    manager.Commit();
                }
                #endregion Save data
            }
        }
        #endregion
    }
}
