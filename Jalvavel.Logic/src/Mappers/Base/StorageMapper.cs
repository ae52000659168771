/*
 * Extension methods copying Id, CompanyId, Name and MaxLength between IStorageDto and the
 * logic-layer Storage type, singly, as a list or as a dictionary keyed by Id. Single-item mappers
 * return null for null input, and the collection methods call ToDto per element.
 */
#region using
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;
using System.Collections.Generic;

#endregion using

namespace Jalvavel.Logic.Mappers.Base
{
    internal static class StorageMapper
    {
        #region methods
        internal static IStorage ToPoco(this IStorageDto storageDto)
        {
            IStorage poco = null;

            if (storageDto != null)
            {
                poco = new Storage
                {
                    Id = storageDto.Id,
                    CompanyId = storageDto.CompanyId,
                    Name = storageDto.Name,
                    MaxLength = storageDto.MaxLength,
                };
            }

            return poco;
        }

        /// <summary>
        /// Unlike the list overload, this returns null for an empty list too. Dictionary.Add throws
        /// ArgumentException when two storages share an Id, and a null element throws when its Id
        /// is read, so items must be non-null with distinct Ids.
        /// </summary>
        internal static Dictionary<int, IStorageDto> ToDtoDictionary(this List<IStorage> storageList)
        {
            Dictionary<int, IStorageDto> dtoDictionary = null;

            if (storageList != null)
            {
                if (storageList.Count > 0)
                {
                    dtoDictionary = new Dictionary<int, IStorageDto>();

                    foreach (var logicObject in storageList)
                    {
                        dtoDictionary.Add(logicObject.Id, logicObject.ToDto());
                    }
                }
            }

            return dtoDictionary;
        }

        internal static StorageDto ToDto(this IStorage storage)
        {
            StorageDto sqlDto = null;

            if (storage != null)
            {
                sqlDto = new StorageDto
                {
                    CompanyId = storage.CompanyId,
                    Id = storage.Id,
                    Name = storage.Name,
                    MaxLength = storage.MaxLength,
                };
            }

            return sqlDto;
        }

        /// <summary>
        /// Each element must be a Storage instance or the cast throws InvalidCastException; a null
        /// element passes the cast and ToDto turns it into a null entry. An empty input gives an
        /// empty list.
        /// </summary>
        internal static List<IStorageDto> ToDto(this List<IStorage> storageList)
        {
            List<IStorageDto> dtoList = null;

            if (storageList != null)
            {
                dtoList = new List<IStorageDto>();

                if (storageList.Count > 0)
                {
                    foreach (var item in storageList)
                    {
                        Storage storage = (Storage)item;
                        dtoList.Add(storage.ToDto());
                    }
                }
            }

            return dtoList;
        }
        #endregion methods
    }
}
