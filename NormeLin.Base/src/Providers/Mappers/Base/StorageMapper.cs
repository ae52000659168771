/*
 * Converts storage records between Storage_Row data rows and Storage logic objects in both
 * directions. Reading maps one row or a whole table. Writing fills an existing row or builds a new
 * one against the table, both through ToStorageRow.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Storage;
using Jalvavel.Logic.Objects.Base;
using System.Collections.Generic;

namespace NormeLin.Base.Providers.Mappers.Base
{
    using Storage = Jalvavel.Logic.Objects.Base.Storage;

    internal static class StorageMapper
    {
        internal static Storage StorageRowToStorage(Storage_Row storageRow)
        {
            Storage storage = null;
            if (storageRow != null)
            {
                storage = MapperHelper.GetLogicObjectReference<Storage>(storageRow);

                storage.Name = storageRow.STR_NAM.ToTrim();
                storage.CompanyId = storageRow.CPY_ID.ToInt32();
                storage.Id = storageRow.STR_ID.ToInt32();
                storage.MaxLength = storageRow.STR_MAX_LEN.ToDoubleEx();
            }

            return storage;
        }

        /// <summary>
        /// A null table gives null, but an empty table gives an empty list, unlike the report and
        /// rights list mappers, which return null for both.
        /// </summary>
        internal static List<Storage> StorageTableToStoragesList(Storage_Table storageTable)
        {
            List<Storage> storages = null;

            if (storageTable != null)
            {
                storages = new List<Storage>();

                if (storageTable.Count > 0)
                {
                    foreach (var row in storageTable)
                    {
                        storages.Add(StorageRowToStorage(row));
                    }
                }
            }

            return storages;
        }

        internal static void ToStorageRow(this IStorage storage, Storage_Row storageRow)
        {
            storageRow.LogicObject = storage;
            // A null, empty or whitespace name leaves STR_NAM unchanged. The id column is never
            // written from the object.
            if (!string.IsNullOrWhiteSpace(storage.Name))
            {
                storageRow.STR_NAM = storage.Name.ToTrim();
            }
            storageRow.CPY_ID = storage.CompanyId;
            storageRow.STR_MAX_LEN = storage.MaxLength;
        }

        public static Storage_Row ToNewRow(this IStorage storage, Storage_Table storageTable)
        {
            // The row is constructed on the table returned by GetTable() and filled through
            // ToStorageRow, so the same blank-name rule applies.
            var storageRow = new Storage_Row(storageTable.GetTable());
            storage.ToStorageRow(storageRow);

            return storageRow;
        }
    }
}
