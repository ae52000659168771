/*
 * Reads base reference data (users, locations, companies, profiles, materials and material types)
 * from the base-info and profile repositories and converts it to DTOs through the mapper classes.
 * It also writes storages, locations and materials through manager objects. Each write fills a
 * manager with create, update or delete sets, passes it to a single repository Manage call, and
 * for saves collects the ids from the create and update lists to reload the saved rows as DTOs.
 * Profile lists meant for stock go through FilterProfilesForStock. GetEqualityProfileIdForStock
 * swaps a profile for its equality profile when the configured default stock unit requires it.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.Stock;
using ZalneBex;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Services.Base
{
    internal partial class BaseInfoService : ServiceBase, IBaseInfoService
    {
        #region #### Get ####

        public List<IUserDto> GetUsers()
        {
            return UserMapper.UserListToUserDtoList(baseInfoRepository.GetUsers());
        }

        public List<ILocationDto> GetDefaultLocationForCompany(Int32 companyId)
        {
            return LocationMapper.ToDto.LocationList(baseInfoRepository.GetDefaultLocationForCompany(companyId));
        }

        /// <summary>
        /// Returns null rather than an empty dictionary when locationIds is null or empty, without
        /// querying the repository, so callers must null-check the result; withStorage is passed
        /// straight to the repository.
        /// </summary>
        public Dictionary<Int32, ILocationDto> GetLocationByIdsDictionary(HashSet<Int32> locationIds, Boolean withStorage)
        {
            if (locationIds != null && locationIds.Any())
                return LocationMapper.ToDto.LocationDictionary(baseInfoRepository.GetLocationByIds(locationIds, withStorage));

            return null;
        }

        /// <summary>
        /// This overload groups locations into one list per storage id instead of keying single
        /// locations by their own id. It follows the same rule of returning null for a null or
        /// empty input set.
        /// </summary>
        public Dictionary<Int32, List<ILocationDto>> GetLocationByIdsDictionary(HashSet<Int32> storageIds)
        {
            if (storageIds != null && storageIds.Any())
                return LocationMapper.ToDto.LocationDictionaryByStorageId(baseInfoRepository.GetLocationByStorageIds(storageIds));

            return null;
        }

        #endregion #### Get ####

        #region #### Manage ####

        /// <summary>
        /// PrepareStorage sorts the storages into the manager's create and update lists. Their
        /// locations are then prepared with each storage's own CompanyId and Id, so both kinds of
        /// entity are written together by one ManageStorages call.
        /// </summary>
        public IEnumerable<IStorageDto> SaveStorages(IEnumerable<IStorageDto> storages)
        {
            // Only null is rejected; an empty sequence goes through the whole method. Note that
            // storages is enumerated several times below, so a lazily built sequence is evaluated
            // again each time.
            if (storages == null)
                throw new ArgumentNullException(String.Format(TraceMessageHelper.ArgumentIsNull, nameof(storages)));

            // Variables
            var storageManager = new StorageManager();
            ILocationManager locationManager = null;

            PrepareStorage(storageManager, storages, true, true);

            // True only when at least one storage has a non-null, non-empty Locations collection.
            // Otherwise locationManager stays null and null is what ManageStorages receives.
            if (storages.Where(storage => storage.Locations != null).SelectMany(storage => storage.Locations).Any())
            {
                locationManager = new LocationManager();

                foreach (var storage in storages)
                {
                    if (storage.Locations != null && storage.Locations.Any())
                        PrepareLocation(storage.CompanyId, storage.Id, locationManager, storage.Locations, true, true);
                }
            }

            baseInfoRepository.ManageStorages(storageManager, locationManager);

            // The ids are read from the manager's create and update lists after ManageStorages has
            // run. A HashSet keeps an id once even if it appears in both lists.
            var idList = new HashSet<Int32>();
            if (storageManager.ToCreateList != null && storageManager.ToCreateList.Any())
            {
                foreach (var storage in storageManager.ToCreateList)
                    idList.Add(storage.Id);
            }

            if (storageManager.ToUpdateList != null && storageManager.ToUpdateList.Any())
            {
                foreach (var storage in storageManager.ToUpdateList)
                    idList.Add(storage.Id);
            }

            // The result holds only created and updated storages, reloaded with their locations
            // through the WithLocation_Dis_NF expand mode. It is not the input objects themselves.
            return GetStorageByIds(idList, StorageExpandMode.WithLocation_Dis_NF);
        }

        /// <summary>
        /// The locations belonging to the storages are looked up first and added to the same
        /// ManageStorages call, so storages and their locations are deleted together. The returned
        /// number is the size of the requested id set, not a count reported by the repository.
        /// </summary>
        public Int32 DeleteStorages(HashSet<Int32> storageIdToDeleteList)
        {
            var manager = new Objects.Base.StorageManager()
            {
                ToDeleteList = storageIdToDeleteList
            };

            ILocationManager locationManager = null;
            List<ILocationDto> locationList = null;

            // Delete locations    
            locationList = GetLocations(-1, storageIdToDeleteList, -1);

            // When the storages have no locations, locationManager stays null and only the storage
            // deletion is sent.
            if (locationList != null && locationList.Any())
            {
                var locManager = new LocationManager();
                locManager.ToDeleteList = locationList.Select(loc => loc.Id).ToHashSet();
                locationManager = locManager;
            }

            baseInfoRepository.ManageStorages(manager, locationManager);

            // Return result
            return storageIdToDeleteList.Count;
        }

        /// <summary>
        /// Like DeleteStorages, this returns the number of ids asked for rather than the number of
        /// rows the repository actually removed.
        /// </summary>
        public Int32 DeleteLocations(HashSet<Int32> locationIdToDeleteList)
        {
            var locationManager = new Objects.Base.LocationManager() { ToDeleteList = locationIdToDeleteList };

            baseInfoRepository.ManageLocations(locationManager);

            return locationIdToDeleteList.Count;
        }

        #endregion #### Manage ####
        #region #### Get ####

        public List<ICompanyDto> GetEmployeeCompanies(int empId)
        {
            return CompanyMapper.CompanyListToCompanyListDto(baseInfoRepository.GetEmployeeCompanies(empId));
        }

        public List<ICompanyDto> GetCompaniesByIds(HashSet<int> cpyIds)
        {
            return CompanyMapper.CompanyListToCompanyListDto(baseInfoRepository.GetCompaniesByIds(cpyIds));
        }

        public List<ICompanyDto> GetAllCompanies()
        {
            return CompanyMapper.CompanyListToCompanyListDto(baseInfoRepository.GetAllCompanies());
        }

        public IProfileDto GetProfile(int prfId)
        {
            // Loads the raw profile through GetProfilePOCO and maps it, so both methods read the
            // same repository call.
            return ProfileMapper.ToDto.Profile(GetProfilePOCO(prfId));
        }

        public IProfile GetProfilePOCO(int prfId)
        {
            return baseInfoRepository.GetProfile(prfId);
        }

        /// <summary>
        /// Unlike GetProfilesByIds, this list is passed through FilterProfilesForStock instead of
        /// being mapped directly.
        /// </summary>
        public List<IProfileDto> GetProfiles()
        {
            var pocoList = profileRepository.GetProfiles();

            return FilterProfilesForStock(pocoList);
        }

        public List<IProfileDto> GetProfilesByIds(HashSet<int> prfIds)
        {
            return ProfileMapper.ToDto.ProfileList(baseInfoRepository.GetProfilesByIds(prfIds));
        }

        /// <summary>
        /// The weight calculation is done entirely by the repository. exactPlateWeight and the
        /// dimensions are forwarded unchanged.
        /// </summary>
        public double GetWeightProfile(string profileCategory, double profileWeight, double length, double width, double density, bool exactPlateWeight)
        {
            return baseInfoRepository.GetWeightProfile(profileCategory, profileWeight, length, width, density, exactPlateWeight);
        }

        public bool IsReusable(int companyId, int profileId, double? length, double? width, double? mainBarLength)
        {
            return profileRepository.IsReusable(companyId, profileId, length, width, mainBarLength);
        }

        public List<IProfileDto> GetProfilesOfDefaultStockUnit()
        {
            var pocoList = profileRepository.GetProfilesOfDefaultStockUnit();
            return FilterProfilesForStock(pocoList);
        }

        public List<IProfileDto> GetProfilesForUnit(int unitId)
        {
            var pocoList = profileRepository.GetProfilesForUnit(unitId);
            return FilterProfilesForStock(pocoList);
        }


        public (IProfile, IProfile) GetProfileWithEqualityPOCO(int profileId)
        {
            return profileRepository.GetProfileWithEquality(profileId);
        }

        /// <summary>
        /// The profile id is returned unchanged when default-unit stock is off or when profileId is
        /// zero or negative. Example: if the profile's Unit differs from DefaultStockUnit and its
        /// equality profile's Unit matches it, the equality profile's Id is returned. If the
        /// profile is already on the default unit, profileId itself comes back.
        /// </summary>
        public int GetEqualityProfileIdForStock(int profileId)
        {
            var newProfileId = profileId;

            // No stock unit => return the profile
            if (!SpConfiguration.Value.GeneralConfiguration.UseDefaultUnit)
                return newProfileId;

            // Load configuration parameters
            SpConfiguration.Value.GeneralConfiguration.LoadParameters(new[] { ConfigurationParameterName.UseDefaultUnit, ConfigurationParameterName.DefaultStockUnit });
            // This check comes after LoadParameters, so the parameters are loaded even for ids
            // that return immediately.
            if (profileId <= 0)
                return newProfileId;

            // Get profile and profile with equality
            var (profile, profile_Equality) = GetProfileWithEqualityPOCO(profileId);

            // An unknown id raises a business exception instead of falling back to the original
            // id.
            if (profile == null)
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DefaultException, string.Format(TraceMessageHelper.ObjectNotExistsForTheId, profileId));

            // This profile is not on the default unit => Check if there is an equality profile that matches with the default unit
            if (profile.Unit != SpConfiguration.Value.GeneralConfiguration.DefaultStockUnit)
            {
                // A profile that is off the default unit must have an equality profile; without
                // one, no stock profile can be chosen.
                if (profile_Equality == null)
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.DefaultException, string.Format(TraceMessageHelper.ProfileEqualityIsNotLinkedWithProfile, profileId));

                Nullable<Unite> unite = profile_Equality == null ? (Unite?)null : profile_Equality.Unit;

                // A match is only accepted when the equality profile's unit equals the configured
                // default stock unit. A different unit raises the CannotAddStockManagementError
                // business exception.
                if (unite == SpConfiguration.Value.GeneralConfiguration.DefaultStockUnit)
                    newProfileId = profile_Equality.Id;
                else // The equality profile is not on the default unit
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.CannotAddStockManagementError, string.Format(BusinessErrorMessageHelper.StochEquivalenceUnitIsNotMatchWithDefaultUnit, profileId));
            }

            return newProfileId;
        }

        public bool HasProfileEqualities()
        {
            return baseInfoRepository.HasProfileEqualities();
        }

        /// <summary>
        /// ExpandMaterials fills the DTOs in place according to the expand mode and companyId. The
        /// same list object is returned.
        /// </summary>
        public List<IMaterialDto> GetMaterials(MaterialExpandMode materialExpandMode, Int32 companyId)
        {
            // Get Material
            var materialsDto = MaterialMapper.ToDto(baseInfoRepository.GetMaterials());

            // Apply expand
            ExpandMaterials(materialsDto, materialExpandMode, companyId);

            return materialsDto;
        }

        public List<IMaterialDto> GetMaterialsByIds(HashSet<Int32> matIdList, Boolean withDefaultDensity, MaterialExpandMode materialExpandMode, Int32 companyId)
        {
            // Get Material
            var materialsDto = MaterialMapper.ToDto(GetMaterialsByIdsPOCO(matIdList, withDefaultDensity));

            // Apply expand
            ExpandMaterials(materialsDto, materialExpandMode, companyId);

            return materialsDto;
        }

        public List<IMaterial> GetMaterialsByIdsPOCO(HashSet<Int32> matIdList, Boolean withDefaultDensity)
        {
            return baseInfoRepository.GetMaterialsByIds(matIdList, withDefaultDensity);
        }

        /// <summary>
        /// Returns the ids of created and updated materials taken from the key lists after
        /// ManageMaterial has run. Deletions add no ids, so a delete-only manager yields an empty
        /// set.
        /// </summary>
        public HashSet<Int32> ManageMaterial(IMaterialManager materialManager)
        {
            baseInfoRepository.ManageMaterial(materialManager);

            // Build materialIdList
            var idList = new HashSet<Int32>();

            if (materialManager.MaterialToCreateKeyList != null && materialManager.MaterialToCreateKeyList.Any())
            {
                foreach (var material in materialManager.MaterialToCreateKeyList)
                    idList.Add(material.Id);
            }

            if (materialManager.MaterialToUpdateKeyList != null && materialManager.MaterialToUpdateKeyList.Any())
            {
                foreach (var material in materialManager.MaterialToUpdateKeyList)
                    idList.Add(material.Id);
            }

            return idList;
        }

        public List<IMaterialDto> SaveMaterials(List<IMaterialSaveDto> materialToSaveList)
        {
            // Save material
            var materialManager = new MaterialManager();
            PrepareMaterial(materialManager, materialToSaveList, true, true);
            // Despite its name, this variable holds the ids of the created and updated materials
            // returned by ManageMaterial, which are then reloaded.
            var materialIdToDeleteList = ManageMaterial(materialManager);

            // Return
            return GetMaterialsByIds(materialIdToDeleteList, false, MaterialExpandMode.WithLinkedMaterialType_WithCompany_WithDefaultDensity, -1);
        }

        /// <summary>
        /// The material-code link rows of each material are collected first and deleted in the same
        /// ManageMaterial call as the materials. The returned value is the size of the requested id
        /// set.
        /// </summary>
        public Int32 DeleteMaterials(HashSet<Int32> materialIdToDeleteList)
        {
            // Start deletion
            var materialManager = new MaterialManager()
            {
                MaterialToDeleteList = materialIdToDeleteList,
                MaterialCodeMaterialIdToDeleteList = new List<IMaterialCodeMaterialSave>()
            };

            var materialCodeDictionaryByMaterialId = GetMaterialCodeByMaterialIdsAsDictionaryByMaterialId(materialIdToDeleteList, -1);
            // When no material codes are linked, MaterialCodeMaterialIdToDeleteList stays an empty
            // list rather than null.
            if (materialCodeDictionaryByMaterialId != null && materialCodeDictionaryByMaterialId.Any())
            {
                foreach (var materialCodeDictionaryByMaterialIdItem in materialCodeDictionaryByMaterialId)
                {
                    var materialId = materialCodeDictionaryByMaterialIdItem.Key;
                    foreach (var materialCode in materialCodeDictionaryByMaterialIdItem.Value)
                        materialManager.MaterialCodeMaterialIdToDeleteList.Add(new MaterialCodeMaterialSave() { MaterialCodeId = materialCode.Id, MaterialId = materialId });
                }
            }

            // Delete
            ManageMaterial(materialManager);

            return materialIdToDeleteList.Count;
        }

        /// <summary>
        /// The mapper groups the equivalent materials into lists keyed by equivalence material id.
        /// </summary>
        public Dictionary<Int32, List<IMaterialDto>> GetMaterialEquivalenceByMaterialIds(HashSet<Int32> materialIds, Int32 companyId)
        {
            return MaterialMapper.ToDtoDictionaryByEquivalenceMaterialId(baseInfoRepository.GetMaterialEquivalenceByMaterialIds(materialIds, companyId));
        }

        public List<IMaterialTypeDto> GetMaterialTypeByIds(HashSet<Int32> materialTypeIds, MaterialTypeExpandMode materialTypeExpandMode, Int32 companyId)
        {
            // Get Material
            var materialTypeDto = MaterialMapper.ToDto(baseInfoRepository.GetMaterialTypeByIds(materialTypeIds));

            // Apply expand
            ExpandMaterialTypes(materialTypeDto, materialTypeExpandMode, companyId);

            return materialTypeDto;
        }

        /// <summary>
        /// Gives one DTO per material type id and applies no expand, unlike GetMaterialTypeByIds.
        /// </summary>
        public Dictionary<Int32, IMaterialTypeDto> GetMaterialTypeByIdsAsDictionary(HashSet<Int32> materialTypeIds)
        {
            return MaterialMapper.ToDtoAsDictionary(baseInfoRepository.GetMaterialTypeByIds(materialTypeIds));
        }

        public List<IMaterialTypeDto> GetMaterialTypes(MaterialTypeExpandMode materialTypeExpandMode, Int32 companyId)
        {
            // Get Material
            var materialTypeDto = MaterialMapper.ToDto(baseInfoRepository.GetMaterialTypes());

            // Apply expand
            ExpandMaterialTypes(materialTypeDto, materialTypeExpandMode, companyId);

            return materialTypeDto;
        }
        #endregion #### Get ####
    }
}
