/*
 * Maps storage thresholds between logic objects and table rows, in both directions. To save, a
 * threshold is written into either a fresh row created on the table's underlying DataTable or an
 * existing row. To read, the row's values, including the storage, location and article names and
 * the profile category, are copied onto the logic object taken from the row. The columns differ by
 * direction: the id, the three names and the category are read but never written.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Storage_Threshold;
using Jalvavel.Logic.Objects.Stock;
using System.Collections.Generic;
using Core = ValvoNia;

namespace NormeLin.Base.Providers.Mappers.Stock
{
    internal static class StorageThresholdMapper
    {
        /// <summary>
        /// The new row is built on the DataTable returned by the table's GetTable and is then
        /// filled by ToStorageThresholdRow before it is returned.
        /// </summary>
        internal static Storage_Threshold_Row ToNewRow(this IStorageThresholdSave storageThreshold,
            Storage_Threshold_Table storageThresholdTable)
        {
            Storage_Threshold_Row storageThresholdRow =
                new Storage_Threshold_Row((System.Data.DataTable)storageThresholdTable.GetTable());

            storageThreshold.ToStorageThresholdRow(storageThresholdRow);

            return storageThresholdRow;
        }

        /// <summary>
        /// CompanyId is the only value written with the non-nullable conversion given 0; every
        /// other column goes through a Nullable conversion, so an unset value stays null. STT_ID is
        /// not written here.
        /// </summary>
        internal static void ToStorageThresholdRow(this IStorageThresholdSave storageThreshold,
            Storage_Threshold_Row storageThresholdRow)
        {
            storageThresholdRow.LogicObject = storageThreshold;
            storageThresholdRow.STT_MIN = storageThreshold.Minimum.ToDoubleNullable();
            storageThresholdRow.STA_ID = storageThreshold.StockArticleId.ToInt32Nullable();
            storageThresholdRow.STT_WDT = storageThreshold.Width.ToDoubleNullable();
            storageThresholdRow.STT_LEN = storageThreshold.Length.ToDoubleNullable();
            storageThresholdRow.STT_MAX = storageThreshold.Maximum.ToDoubleNullable();
            storageThresholdRow.LOC_ID = storageThreshold.LocationId.ToInt32Nullable();
            storageThresholdRow.CPY_ID = storageThreshold.CompanyId.ToInt32(0);
            storageThresholdRow.STR_ID = storageThreshold.StorageId.ToInt32Nullable();
        }

        /// <summary>
        /// Returns null for a null row. Width, Length and StockArticleId are read with the
        /// non-nullable conversion given 0, even though they are written through Nullable
        /// conversions, so a null column is not kept as null on the object.
        /// </summary>
        internal static IStorageThreshold StorageThresholdRowToStorage(Storage_Threshold_Row storageThresholdRow)
        {
            IStorageThreshold storageThreshold = null;
            if (storageThresholdRow != null)
            {
                storageThreshold = MapperHelper.GetLogicObjectReference<StorageThreshold>(storageThresholdRow);

                storageThreshold.Minimum = storageThresholdRow.STT_MIN.ToDoubleNullable();
                storageThreshold.CompanyId = storageThresholdRow.CPY_ID.ToInt32(0);
                storageThreshold.Id = storageThresholdRow.STT_ID.ToInt32(0);
                storageThreshold.Width = storageThresholdRow.STT_WDT.ToDouble(0);
                storageThreshold.Length = storageThresholdRow.STT_LEN.ToDouble(0);
                storageThreshold.LocationId = storageThresholdRow.LOC_ID.ToInt32Nullable();
                storageThreshold.StorageName = storageThresholdRow.STR_NAM.ToStringValue();
                storageThreshold.StockArticleId = storageThresholdRow.STA_ID.ToInt32(0);
                storageThreshold.LocationName = storageThresholdRow.LOC_NAM.ToStringValue();
                storageThreshold.StorageId = storageThresholdRow.STR_ID.ToInt32Nullable();
                storageThreshold.Maximum = storageThresholdRow.STT_MAX.ToDoubleNullable();
                storageThreshold.StockArticleName = storageThresholdRow.STA_NAM.ToStringValue();
                // Profile_Category.None is given as the fallback for the category conversion.
                storageThreshold.ProfileCategory =
                    storageThresholdRow.PRF_CAT.ToProfileCategory(Core.Base.Enums.Profile_Category.None);
            }

            return storageThreshold;
        }

        /// <summary>
        /// Returns null for a null or empty table, otherwise a list with one mapped entry per row,
        /// in table order.
        /// </summary>
        internal static List<IStorageThreshold> StorageThresholdTableToStorageThresholdList(
            Storage_Threshold_Table storageThresholdTable)
        {
            List<IStorageThreshold> storageThresholdList = null;
            if (storageThresholdTable != null)
                if (storageThresholdTable.Count > 0)
                {
                    storageThresholdList = new List<IStorageThreshold>();

                    foreach (Storage_Threshold_Row storageThresholdRow in storageThresholdTable)
                        storageThresholdList.Add(StorageThresholdRowToStorage(storageThresholdRow));
                }

            return storageThresholdList;
        }
    }
}
