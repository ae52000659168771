/*
 * Extension methods that build a GenericCrudManager for each of four managers, one per table, by
 * wiring that table's factory and mapper methods into the generic constructor. Each method checks
 * only its manager for null and passes the connection on unchecked, so a null connection is
 * reported by Save rather than here. In each one, the setNewId delegate copies the key column of a
 * saved row onto its item only when the item's Id is zero or negative, so items that already have
 * a key keep it. All four use int keys.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Location;
using NormeLin.Base.Providers.Mappers.Base;
using NormeLin.Base.Providers.Mappers.Stock;
using NormeLin.Base.Storage;
using NormeLin.Base.Storage_Threshold;
using NormeLin.Base.StockArticle;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock;
using System;

namespace NormeLin.Base.Providers
{
    internal static class GenericCrudManagerHelper
    {
        /// <summary>
        /// Storage thresholds: rows are Storage_Threshold_Row, Storage_Threshold_Factory supplies
        /// the loading and deleting, and StorageThresholdMapper supplies the row mapping.
        /// </summary>
        public static IGenericCrudManager GetGenericCrudManager(this IStorageThresholdManager storageThresholdManager, ConnectionFlavorBase connection)
        {
            if (storageThresholdManager == null)
            {
                throw new ArgumentNullException("GenericCrudManagerHelper.GetGenericCrudManager():StorageThresholdManager==null");
            }

            // The type arguments must agree with the delegates passed in: the table returned by
            // GetByIds and GetEmptyTable is the one the mappers and the delete command work
            // against.
            return new GenericCrudManager<int, IStorageThresholdSave, IStorageThresholdSaveKeyList, Storage_Threshold_Row, Storage_Threshold_Table>(
                connection: connection,
                manager: storageThresholdManager,
                getTableByIds: Storage_Threshold_Factory.GetByIds,
                getEmptyTable: Storage_Threshold_Factory.GetEmptyTable,
                getDeleteTableByIdsCommand: Storage_Threshold_Factory.GetDeleteByIdsCommand,
                getDeleteTableByIds: Storage_Threshold_Factory.DeleteByIds,
                itemToRowMapper: StorageThresholdMapper.ToStorageThresholdRow,
                itemToNewRowMapper: StorageThresholdMapper.ToNewRow,
                setNewId: delegate (Storage_Threshold_Row row, IStorageThresholdSave threshold)
                {
                    // Save calls this for every row of the table, updated rows included, and the
                    // Id check is what keeps existing keys. For example, an item with Id 0 whose
                    // row got STT_ID 42 ends with Id 42, while an item with Id 9 stays 9.
                    if (threshold.Id <= 0)
                    {
                        threshold.Id = row.STT_ID.ToInt32();
                    }
                }
            );
        }

        /// <summary>
        /// Stock articles are wired the same way, using StockArticle_Factory and
        /// StockArticleMapper.
        /// </summary>
        public static IGenericCrudManager GetGenericCrudManager(this IStockArticleManager stockArticleManager, ConnectionFlavorBase connection)
        {
            if (stockArticleManager == null)
            {
                throw new ArgumentNullException("GenericCrudManagerHelper.GetGenericCrudManager():StockArticleManager==null");
            }

            return new GenericCrudManager<int, IStockArticle, IStockArticleKeyList, StockArticle_Row, StockArticle_Table>(
                connection: connection,
                manager: stockArticleManager,
                getTableByIds: StockArticle_Factory.GetByIds,
                getEmptyTable: StockArticle_Factory.GetEmptyTable,
                getDeleteTableByIdsCommand: StockArticle_Factory.GetDeleteByIdsCommand,
                getDeleteTableByIds: StockArticle_Factory.DeleteByIds,
                itemToRowMapper: StockArticleMapper.ToStockArticleRow,
                itemToNewRowMapper: StockArticleMapper.ToNewRow,
                setNewId: delegate (StockArticle_Row row, IStockArticle stockArt)
                {
                    // Id is read and written through the ILogicObjectInsert view of the item, so
                    // an item that does not implement that interface throws InvalidCastException
                    // here.
                    if (((ILogicObjectInsert)stockArt).Id <= 0)
                    {
                        ((ILogicObjectInsert)stockArt).Id = row.STA_ID.ToInt32();
                    }
                }
            );
        }

        /// <summary>
        /// Storages are wired the same way, using Storage_Factory and StorageMapper.
        /// </summary>
        public static IGenericCrudManager GetGenericCrudManager(this IStorageManager storageManager, ConnectionFlavorBase connection)
        {
            if (storageManager == null)
            {
                throw new ArgumentNullException("GenericCrudManagerHelper.GetGenericCrudManager():StorageManager==null");
            }

            return new GenericCrudManager<int, IStorage, IStorageKeyList, Storage_Row, Storage_Table>(
                connection: connection,
                manager: storageManager,
                getTableByIds: Storage_Factory.GetByIds,
                getEmptyTable: Storage_Factory.GetEmptyTable,
                getDeleteTableByIdsCommand: Storage_Factory.GetDeleteByIdsCommand,
                getDeleteTableByIds: Storage_Factory.DeleteByIds,
                itemToRowMapper: StorageMapper.ToStorageRow,
                itemToNewRowMapper: StorageMapper.ToNewRow,
                setNewId: delegate (Storage_Row row, IStorage storage)
                {
                    // The same keep-existing-key rule applies, with STR_ID as the key column
                    // copied back.
                    if (storage.Id <= 0)
                    {
                        storage.Id = row.STR_ID.ToInt32();
                    }
                }
            );
        }

        /// <summary>
        /// Locations are wired the same way, using Location_Factory and LocationMapper.
        /// </summary>
        public static IGenericCrudManager GetGenericCrudManager(this ILocationManager locationManager, ConnectionFlavorBase connection)
        {
            if (locationManager == null)
            {
                throw new ArgumentNullException("GenericCrudManagerHelper.GetGenericCrudManager():LocationManager==null");
            }

            return new GenericCrudManager<int, ILocation, ILocationKeyList, Location_Row, Location_Table>(
                connection: connection,
                manager: locationManager,
                getTableByIds: Location_Factory.GetByIds,
                getEmptyTable: Location_Factory.GetEmptyTable,
                getDeleteTableByIdsCommand: Location_Factory.GetDeleteByIdsCommand,
                getDeleteTableByIds: Location_Factory.DeleteByIds,
                itemToRowMapper: LocationMapper.ToLocationRow,
                itemToNewRowMapper: LocationMapper.ToNewRow,
                setNewId: delegate (Location_Row row, ILocation location)
                {
                    if (location.Id <= 0)
                    {
                        // For locations, LOC_ID is the key column copied back onto items that had
                        // no positive Id.
                        location.Id = row.LOC_ID.ToInt32();
                    }
                }
            );
        }
    }
}
