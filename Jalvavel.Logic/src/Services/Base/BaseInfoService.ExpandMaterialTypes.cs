/*
 * Reads base reference data (contacts, locations, storages, parameters, stock JSON export
 * settings, user companies and units) from baseInfoRepository and turns it into DTOs through the
 * mapper classes. It also checks storage and location DTOs and sorts them into a manager's create,
 * update and delete lists before they are saved. Storage reads can attach each storage's locations
 * through ExpandStorages, and ExpandMaterialTypes attaches material codes to material types in the
 * same way. Both expanders gather the positive ids, make one lookup for all of them and then fill
 * each DTO in place. The Prepare methods give each new item a temporary negative id and write that
 * id back to its DTO as well.
 */
namespace Jalvavel.Logic.Services.Base
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ValvoNia.Base.Extensions;
    using ZalneBex.Base;
    using ZalneBex.Enums.Base;
    using ZalneBex.Stock;
    using Jalvavel.Logic.Mappers.Base;
    using Jalvavel.Logic.Mappers.Stock;
    using Jalvavel.Logic.Objects.Base;
    using Jalvavel.Logic.Repositories.Base;
    using ZalneBex.Enums;

    #endregion


    internal partial class BaseInfoService : ServiceBase, IBaseInfoService
    {

        #region Methods

        /// <summary>
        /// Does nothing for NoExpand or a null or empty list. Otherwise it sets MaterialCodes only
        /// when the MaterialCode flag is set. Ids that are null or not positive are left out of the
        /// query, and a null id is looked up as 0.
        /// </summary>
        private void ExpandMaterialTypes(List<IMaterialTypeDto> materialTypeToExpandList, MaterialTypeExpandMode materialTypeExpandMode, int companyId)
        {
            if (materialTypeExpandMode != MaterialTypeExpandMode.NoExpand &&
                materialTypeToExpandList != null &&
                materialTypeToExpandList.Any())
            {
                var expandMaterialCode = materialTypeExpandMode.HasFlag(MaterialTypeExpandMode.MaterialCode);
                var materialTypeIds = new HashSet<int>();

                foreach (var materialType in materialTypeToExpandList)
                {
                    // Id is nullable here, and null > 0 is false, so a type with no id never
                    // reaches the query set.
                    if (materialType.Id > 0)
                        materialTypeIds.Add(materialType.Id.Value);
                }

                Dictionary<int, List<IMaterialCodeDto>> materialCodeByMaterialType = null;

                if (expandMaterialCode)
                    materialCodeByMaterialType = GetMaterialCodeByMaterialTypeIdsAsDictionaryByMaterialTypeId(materialTypeIds, companyId);

                // When the lookup returns null or an empty dictionary, no DTO is touched, so each
                // keeps the MaterialCodes it was mapped with instead of getting an empty list.
                var hasMaterialCodes = materialCodeByMaterialType != null && materialCodeByMaterialType.Any();


                foreach (var materialTypeDto in materialTypeToExpandList)
                {
                    if (expandMaterialCode && hasMaterialCodes)
                    {
                        // A type missing from the dictionary gets an empty list, while a key
                        // mapped to null gets null. Cast<MaterialCodeDto> throws
                        // InvalidCastException if any element is a different IMaterialCodeDto
                        // type.
                        if (materialCodeByMaterialType.TryGetValue(materialTypeDto.Id.GetValueOrDefault(), out List<IMaterialCodeDto> materialCodes))
                            materialTypeDto.MaterialCodes = materialCodes != null ? materialCodes.Cast<MaterialCodeDto>().ToList() : null;
                        else
                            materialTypeDto.MaterialCodes = new List<MaterialCodeDto>();
                    }
                }
            }
        }

        /// <summary>
        /// Works like ExpandMaterialTypes but for storages. Here Id is a plain int, so only the
        /// positive check filters the query set, and Locations is filled only when the Location
        /// flag is set.
        /// </summary>
        private void ExpandStorages(List<IStorageDto> storageToExpandList, StorageExpandMode storageExpandMode)
        {
            if (storageExpandMode != StorageExpandMode.NoExpand &&
                storageToExpandList != null &&
                storageToExpandList.Any())
            {
                var expandLocation = storageExpandMode.HasFlag(StorageExpandMode.Location);
                var storageIds = new HashSet<int>();

                foreach (var storage in storageToExpandList)
                {
                    if (storage.Id > 0)
                        storageIds.Add(storage.Id);
                }

                Dictionary<int, List<ILocationDto>> locationByStorage = null;

                // The ids passed are storage ids, and the result is read by storage id at the
                // TryGetValue below.
                if (expandLocation)
                    locationByStorage = GetLocationByIdsDictionary(storageIds);

                var hasLocations = locationByStorage != null && locationByStorage.Any();


                foreach (var storageDto in storageToExpandList)
                {
                    if (expandLocation && hasLocations)
                    {
                        if (locationByStorage.TryGetValue(storageDto.Id, out List<ILocationDto> locations))
                            storageDto.Locations = locations != null ? locations.Cast<LocationDto>().ToList() : null;
                        else
                            storageDto.Locations = new List<LocationDto>();
                    }
                }
            }
        }

        public List<IContactDto> GetContacts(int supId)
        {
            return ContactMapper.ContactListToContactListDto(baseInfoRepository.GetContacts(supId));
        }

        public List<IContactDto> GetContactsByIds(HashSet<int> conIds)
        {
            return ContactMapper.ContactListToContactListDto(baseInfoRepository.GetContactsByIds(conIds));
        }

        public List<ILocationDto> GetLocations(int companyId, HashSet<int> storageIds, int locationId = -1)
        {
            return LocationMapper.ToDto.LocationList(baseInfoRepository.GetLocations(companyId, storageIds, locationId));
        }

        /// <summary>
        /// The list that is returned is the same list ExpandStorages filled in place, so the caller
        /// sees the attached locations.
        /// </summary>
        public List<IStorageDto> GetStorages(int cpyId, StorageExpandMode storageExpandMode = StorageExpandMode.NoExpand)
        {
            var storages =  StorageMapper.ToDto(baseInfoRepository.GetStorages(cpyId));

            ExpandStorages(storages, storageExpandMode);

            return storages;
        }

        public List<IStorageDto> GetStorageByIds(HashSet<int> storageIds, StorageExpandMode storageExpandMode = StorageExpandMode.NoExpand)
        {
            var storages = StorageMapper.ToDto(baseInfoRepository.GetStorageByIds(storageIds));

            ExpandStorages(storages, storageExpandMode);

            return storages;
        }

        /// <summary>
        /// There are three outcomes. Null or empty ids give an empty dictionary without a
        /// repository call, a null repository result gives null, and anything else gives the mapped
        /// dictionary. Callers must therefore handle null apart from empty.
        /// </summary>
        public Dictionary<int, IStorageDto> GetStorageByIdsAsDictionary(HashSet<int> storageIds)
        {
            if (storageIds != null && storageIds.Any())
            {
                var storages = baseInfoRepository.GetStorageByIds(storageIds);

                if (storages == null)
                    return null;

                return StorageMapper.ToDtoDictionary(storages);
            }
            return new Dictionary<int, IStorageDto>();
        }

        /// <summary>
        /// Throws on a null manager or list. An empty list returns before the manager lists are
        /// reset, so they keep whatever they held. Otherwise both lists are replaced, so each call
        /// drops their earlier contents.
        /// </summary>
        private void PrepareStorage(IStorageManager storageManager, IEnumerable<IStorageDto> storageToPrepareList, bool isCreateAllowed, bool isUpdateAllowed)
        {
            if (storageManager == null)
                throw new ArgumentNullException(nameof(storageManager));

            if (storageToPrepareList == null)
                throw new ArgumentNullException(nameof(storageToPrepareList));

            if (storageToPrepareList == null || !storageToPrepareList.Any())
                return;


            string fieldName = nameof(IStorageDto.Name);
            var negativeId = -1;
            var locationIds = new HashSet<int>();
            var locationIdsToSave = new HashSet<int>();

            storageManager.ToCreateList = new List<IStorage>();
            storageManager.ToUpdateList = new StorageKeyList();


            foreach (var storageDto in storageToPrepareList)
            {
                // The name is required, with at most 90 characters. A failure throws mid-loop,
                // which leaves the manager lists holding the DTOs already processed and leaves
                // earlier new DTOs with their negative ids already written back.
                CheckTextLength(storageDto.Name, true, 90, fieldName, ok.clk(3596));
                CheckIdForCreateOrUpdate(storageDto.Id, isCreateAllowed, isUpdateAllowed, fieldName);

                // Only a negative MaxLength is rejected, so zero passes.
                if (storageDto.MaxLength < 0)
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ValidationError, string.Format(ok.clk(3591), fieldName, storageDto.MaxLength));

                var storageToPrepare = StorageMapper.ToPoco(storageDto);

                // A positive id means update. Zero or a negative id means create with a fresh
                // temporary id. For example, three new DTOs get -1, -2 and -3 in list order, and
                // any id they carried is overwritten.
                if (storageToPrepare.Id > 0)
                {
                    locationIds.Add(storageToPrepare.Id);
                    storageManager.ToUpdateList.Add(storageToPrepare);
                }
                else
                {
                    storageToPrepare.Id = negativeId--;
                    storageDto.Id = storageToPrepare.Id;
                    storageManager.ToCreateList.Add(storageToPrepare);
                }

                if (storageDto.Locations != null && storageDto.Locations.Any())
                    locationIdsToSave.UnionWith(storageDto.Locations.Select(loc => loc.Id).ToHashSet());
            }
        }

        /// <summary>
        /// Has the same create and update split and temporary ids as PrepareStorage. It also clears
        /// the company's previous default location and, for a positive storageId, queues for
        /// deletion the stored locations of that storage that are not in the list.
        /// </summary>
        private void PrepareLocation(int companyId, int storageId, ILocationManager locationManager, IEnumerable<ILocationDto> locationToPrepareList, bool isCreateAllowed, bool isUpdateAllowed)
        {
            if (locationManager == null)
                throw new ArgumentNullException(nameof(locationManager));

            if (locationToPrepareList == null)
                throw new ArgumentNullException(nameof(locationToPrepareList));

            if (locationToPrepareList == null || !locationToPrepareList.Any())
                return;


            var fieldName = nameof(ILocationDto.Name);
            var negativeId = -1;
            var locationIdsToSave = new HashSet<int>();

            locationManager.ToCreateList = new List<ILocation>();
            locationManager.ToUpdateList = new LocationKeyList();
            locationManager.ToDeleteList = new HashSet<int>();


            foreach (var locationDto in locationToPrepareList)
            {
                CheckTextLength(locationDto.Name, true, 90, fieldName, ok.clk(3279));
                CheckIdForCreateOrUpdate(locationDto.Id, isCreateAllowed, isUpdateAllowed, fieldName);

                var locationToPrepare = LocationMapper.ToPoco.LocationDto(locationDto);

                if (locationToPrepare.Id > 0)
                {
                    locationIdsToSave.Add(locationToPrepare.Id);
                    locationManager.ToUpdateList.Add(locationToPrepare);
                }
                else
                {
                    locationToPrepare.Id = negativeId--;
                    locationDto.Id = locationToPrepare.Id;
                    locationManager.ToCreateList.Add(locationToPrepare);
                }

                if (locationDto.IsDefault)
                {
                    // The company's default is fetched again for every DTO marked IsDefault. Only
                    // the first location returned is looked at.
                    var defaultLocations = GetDefaultLocationForCompany(companyId);

                    if (defaultLocations != null && defaultLocations.Any())
                    {
                        var previousdefaultLocation = defaultLocations.First();

                        if (previousdefaultLocation.Id != locationDto.Id &&
                            !locationToPrepareList.Any(loc => loc.Id == previousdefaultLocation.Id))
                        {
                            previousdefaultLocation.IsDefault = false;
                            // Each pass that sees an IsDefault location queues the company's
                            // current default for an update that clears its flag, which keeps one
                            // default location per company. A current default that is in the list
                            // being saved is not queued: its own entry there is saved as sent. When
                            // several entries in the list are marked default, the same previous
                            // default can be queued more than once.
                            locationManager.ToUpdateList.Add(LocationMapper.ToPoco.LocationDto(previousdefaultLocation));
                        }
                    }
                }
            }

            // Deletion only runs for a positive storageId. The compare set holds only the positive
            // ids from the list, so new locations never keep a stored one. For example, if the
            // storage holds 4, 5 and 6 and the list holds 5 plus one new entry, then 4 and 6 go to
            // ToDeleteList.
            if(storageId > 0)
            {
                var locationByStorage = GetLocationByIdsDictionary(new HashSet<int>() { storageId });

                // A null lookup counts as empty, so no deletions are queued.
                if (locationByStorage == null)
                    locationByStorage = new Dictionary<int, List<ILocationDto>>();

                if (locationByStorage.TryGetValue(storageId, out List<ILocationDto> existingLocations) && existingLocations != null)
                {
                    foreach (var locationToDelete in existingLocations)
                    {
                        if (!locationIdsToSave.Contains(locationToDelete.Id))
                            locationManager.ToDeleteList.Add(locationToDelete.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Blank and whitespace names are dropped. Distinct runs before trimming, so " A" and "A"
        /// both survive as "A". A null or empty paramNames passes null to the repository, but a
        /// list of only blank names passes an empty list.
        /// </summary>
        public List<IParameterDto> GetParameters(int cpyId, IEnumerable<string> paramNames)
        {
            List<string> trimNames = null;

            if (paramNames != null && paramNames.Any())
                trimNames = new List<string>(paramNames.Where(str => !string.IsNullOrWhiteSpace(str)).Distinct().Select(str => str.ToTrimNullable()));

            return CompanyMapper.ParameterListToParameterListDto(baseInfoRepository.GetParameters(cpyId, trimNames));
        }

        public IStockJsonExportParamDto GetStockJsonExportParam(int cpyId)
        {
            return StockJsonExportParamMapper.ToDto.StockImportExportParam(baseInfoRepository.GetStockJsonExportParam(cpyId));
        }

        public List<ICompanyDto> GetUserCompanies(int userId)
        {
            return CompanyMapper.CompanyListToCompanyListDto(baseInfoRepository.GetUserCompanies(userId));
        }

        public List<IUnitDto> GetActiveUnits()
        {
            return UnitMapper.ToDto.UnitList(baseInfoRepository.GetActiveUnits());
        }

        /// <summary>
        /// Whatever the repository returns for these ids, including for a null or empty set, goes
        /// straight to the mapper with no check here.
        /// </summary>
        public Dictionary<int, IUnitDto> GetUnitByIds(HashSet<int> unitIds)
        {
            return UnitMapper.ToDto.UnitDictionary(baseInfoRepository.GetUnitByIds(unitIds));
        }

        #endregion
    }

}
