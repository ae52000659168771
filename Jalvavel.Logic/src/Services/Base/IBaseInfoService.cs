/*
 * Declares a broad read and write contract for base reference data: contacts, storages and
 * locations, parameters, companies, units, users, profiles, materials with their types and codes,
 * treatments, paintings, addresses, products, countries, rights, tooling and week information.
 * Reads mostly return DTO lists or dictionaries keyed by int, and some entities also have POCO
 * variants. Every Save method takes a collection of DTOs. Every Delete method takes a HashSet of
 * ids and returns an int. Every Manage method takes a manager object and returns a HashSet of
 * ints.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Rights;
using ZalneBex.Base;
using ZalneBex.Enums.Base;
using ZalneBex.Rights;
using ZalneBex.Stock;
using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Services.Base
{
    public interface IBaseInfoService
    {
        //CONTACTS
        List<IContactDto> GetContacts(int supId);
        /// <summary>
        /// Takes a HashSet, so each contact id is requested once even when the caller collected
        /// duplicates.
        /// </summary>
        List<IContactDto> GetContactsByIds(HashSet<int> conIds);

        //LOCATIONS
        List<ILocationDto> GetLocations(int companyId, HashSet<int> storageIds, int locationId = -1);

        //STORAGE
        List<IStorageDto> GetStorages(int cpyId, StorageExpandMode storageExpandMode = StorageExpandMode.NoExpand);
        /// <summary>
        /// The expand mode defaults to NoExpand, so storages come back unexpanded unless the caller
        /// asks otherwise.
        /// </summary>
        List<IStorageDto> GetStorageByIds(HashSet<int> storageIds, StorageExpandMode storageExpandMode = StorageExpandMode.NoExpand);
        /// <summary>
        /// Dictionary form keyed by int, and unlike GetStorageByIds it takes no expand mode.
        /// </summary>
        Dictionary<int, IStorageDto> GetStorageByIdsAsDictionary(HashSet<int> storageIds);

        //PARAMETERS
        List<IParameterDto> GetParameters(int cpyId, IEnumerable<string> paramNames);
        /// <summary>
        /// Returns the export parameter object that every IExportDataService method takes as its
        /// first argument.
        /// </summary>
        IStockJsonExportParamDto GetStockJsonExportParam(int cpyId);

        //COMPANIES
        List<ICompanyDto> GetUserCompanies(int userId);

        //UNITS
        List<IUnitDto> GetActiveUnits();
        /// <summary>
        /// Returns a dictionary keyed by int rather than a list like GetActiveUnits.
        /// </summary>
        Dictionary<int, IUnitDto> GetUnitByIds(HashSet<int> unitIds);
        
        //USERS
        List<IUserDto> GetUsers();
        
        //DEFAULT LOCATION FOR A COMPANY
        List<ILocationDto> GetDefaultLocationForCompany(int companyId);
        /// <summary>
        /// Results are keyed by int, and the withStorage flag has no default, so every caller must
        /// supply it.
        /// </summary>
        Dictionary<int, ILocationDto> GetLocationByIdsDictionary(HashSet<int> locationIds, bool withStorage);

        //STORAGE SAVE
        IEnumerable<IStorageDto> SaveStorages(IEnumerable<IStorageDto> storages);
        /// <summary>
        /// Storage and location deletes are separate calls, and each returns its own int.
        /// </summary>
        int DeleteStorages(HashSet<int> storageIdToDeleteList);
        int DeleteLocations(HashSet<int> locationIdToDeleteList);

        /// <summary>
        /// Companies can be reached through an employee, through explicit ids or without a filter,
        /// and GetUserCompanies reaches them through a user.
        /// </summary>
        List<ICompanyDto> GetEmployeeCompanies(int empId);
        List<ICompanyDto> GetCompaniesByIds(HashSet<int> cpyIds);
        List<ICompanyDto> GetAllCompanies();

        //PROFILES
        IProfileDto GetProfile(int prfId);
        /// <summary>
        /// POCO variant of GetProfile that returns an IProfile instead of a DTO.
        /// </summary>
        IProfile GetProfilePOCO(int prfId);
        List<IProfileDto> GetProfiles();
        List<IProfileDto> GetProfilesByIds(HashSet<int> prfIds);
        /// <summary>
        /// Returns a double from the profile category, a base profile weight, length, width and
        /// density, and the exactPlateWeight flag must be passed on every call.
        /// </summary>
        double GetWeightProfile(string profileCategory, double profileWeight, double length, double width, double density, bool exactPlateWeight);
        /// <summary>
        /// Length, width and mainBarLength are nullable, so a caller can ask whether something is
        /// reusable without knowing every dimension.
        /// </summary>
        bool IsReusable(int companyId, int profileId, double? length, double? width, double? mainBarLength);
        List<IProfileDto> GetProfilesOfDefaultStockUnit();
        List<IProfileDto> GetProfilesForUnit(int unitId);

        //PROFILE EQUALITY
        (IProfile from, IProfile To) GetProfileWithEqualityPOCO(int profileId);

        /// <summary>
        /// This method calculate the equality profile id for the stock for the profile with the profileId given as a parameter
        /// </summary>
        /// <param name="profileId"></param>
        /// <returns></returns>
        int GetEqualityProfileIdForStock(int profileId);
        /// <summary>
        /// A plain bool check that callers can make before requesting profile equality data.
        /// </summary>
        bool HasProfileEqualities();


        //MATERIALS
        List<IMaterialDto> GetMaterials(MaterialExpandMode materialExpandMode, int companyId);
        /// <summary>
        /// Besides the id set, the caller must always give withDefaultDensity, an expand mode and a
        /// company id.
        /// </summary>
        List<IMaterialDto> GetMaterialsByIds(HashSet<int> matIdList, bool withDefaultDensity, MaterialExpandMode materialExpandMode, int companyId);
        /// <summary>
        /// POCO variant that takes neither an expand mode nor a company id.
        /// </summary>
        List<IMaterial> GetMaterialsByIdsPOCO(HashSet<int> matIdList, bool withDefaultDensity);
        /// <summary>
        /// Applies whatever the manager carries and returns a set of ints, the same shape as
        /// ManageMaterialType and ManageTreatment.
        /// </summary>
        HashSet<int> ManageMaterial(IMaterialManager materialManager);
        List<IMaterialDto> SaveMaterials(List<IMaterialSaveDto> materialToSaveList);
        int DeleteMaterials(HashSet<int> materialIdToDeleteList);

        //MATERIALS EQUIVALENCE
        Dictionary<int, List<IMaterialDto>> GetMaterialEquivalenceByMaterialIds(HashSet<int> materialIds, int companyId);

        //MATERIAL TYPE
        List<IMaterialTypeDto> GetMaterialTypeByIds(HashSet<int> materialTypeIds, MaterialTypeExpandMode materialTypeExpandMode, int companyId);
        /// <summary>
        /// Dictionary form keyed by int, which takes neither an expand mode nor a company id.
        /// </summary>
        Dictionary<int, IMaterialTypeDto> GetMaterialTypeByIdsAsDictionary(HashSet<int> materialTypeIds);
        List<IMaterialTypeDto> GetMaterialTypes(MaterialTypeExpandMode materialTypeExpandMode, int companyId);
        HashSet<int> ManageMaterialType(IMaterialTypeManager materialManager);
        List<IMaterialTypeDto> SaveMaterialTypes(List<IMaterialTypeSaveDto> materialToSaveList);
        int DeleteMaterialTypes(HashSet<int> materialIdToDeleteList);

        //MATERIAL CODE
        [Obsolete("Method that should be replaced as soon as possible in modules")]
        Dictionary<int, List<IMaterialCodeDto>> GetMaterialCodeByMaterialIdsAsDictionaryByMaterialId(HashSet<int> materialIds, int companyId);
        /// <summary>
        /// Groups codes into a list for each material type id, whereas the obsolete method above
        /// groups them by material id.
        /// </summary>
        Dictionary<int, List<IMaterialCodeDto>> GetMaterialCodeByMaterialTypeIdsAsDictionaryByMaterialTypeId(HashSet<int> materialTypeIds, int companyId);
        /// <summary>
        /// Dictionary form of the company-wide material codes keyed by int, and
        /// GetMaterialCodeByCompanyId returns them as a list.
        /// </summary>
        Dictionary<int, IMaterialCodeDto> GetMaterialCodeByCompanyIdAsDictionary(int companyId);
        List<IMaterialCodeDto> GetMaterialCodeByCompanyId(int companyId);
        Dictionary<int, IMaterialCodeDto> GetMaterialCodeByIds(HashSet<int> materialCodeIds);

        //TREATMENTS
        List<ITreatmentDto> GetTreatments(TreatmentExpandMode treatmentExpandMode, int companyId);
        ITreatmentDto GetTreatment(int trtId);
        /// <summary>
        /// POCO variant of GetTreatment that returns an ITreatment.
        /// </summary>
        ITreatment GetTreatmentPOCO(int trtId);
        List<ITreatmentDto> SaveTreatments(List<ITreatmentSaveDto> treatmentToSaveList);
        List<ITreatmentDto> GetTreatmentsByIds(HashSet<int> treatmentIds, TreatmentExpandMode treatmentExpandMode, int companyId);
        /// <summary>
        /// Like ManageMaterial, this takes a manager object and returns a set of ints.
        /// </summary>
        HashSet<int> ManageTreatment(ITreatmentManager treatmentManager);
        int DeleteTreatments(HashSet<int> treatmentIdToDeleteList);

        //PAINTING
        IPainting GetPaintingPOCO(int pntId);

        //ENUM VALUES
        List<IEnumValueDto> GetEnumValuesByEnumIds(HashSet<int> enumIds);

        //ADDRESSES
        IEnumerable<IAddressDto> GetAddresses(int companyId, int contractId = -1, int projectId = -1, int supplierId = -1, AddressScope scope = AddressScope.Nothing);
        /// <summary>
        /// Addresses can also be fetched by address ids or by company ids, and neither call takes
        /// the scope used by GetAddresses.
        /// </summary>
        List<IAddressDto> GetAddressesByIds(HashSet<int> adrIds);
        List<IAddressDto> GetAddressByCompanyIds(HashSet<int> companyIds);

        //PARAMETER DICTIONARY TRM
        List<string> GetTradList(int langNumber, HashSet<string> tradKeys);

        //PRODUCTS
        List<IProductDto> GetProductByIds(HashSet<int> productIds, ProductExpandMode productExpandMode);
        /// <summary>
        /// Dictionary form of GetProductByIds keyed by int, taking the same expand mode.
        /// </summary>
        Dictionary<int, IProductDto> GetProductByIdsAsDictionary(HashSet<int> productIds, ProductExpandMode productExpandMode);
        List<IProduct> GetProductByIdsPOCO(HashSet<int> productIds);
        /// <summary>
        /// Separate product fetch that takes no expand mode, unlike the other product reads.
        /// </summary>
        List<IProductDto> GetProductByIdsForWeight(HashSet<int> productIds);
        List<IProductDto> GetAllProducts(ProductExpandMode productExpandMode);

        //STOCK DELIVERY CONFIGURATION
        IStockDeliveriesConfigurationDto GetStockDeliveriesConfiguration(int companyId);

        //COUNTRIES
        List<ICountryDto> GetAllCountries();

        /// <summary>
        /// Countries can be read as a dictionary keyed by int, saved from save DTOs and deleted by
        /// an id set that returns an int.
        /// </summary>
        Dictionary<int, ICountryDto> GetCountryByIds(HashSet<int> countryIds);

        IEnumerable<ICountryDto> SaveCountries(List<ICountrySaveDto> countrySaveDtos);

        int DeleteCountries(HashSet<int> countriesIds);

        //Link
        List<ILink> GetLinkByIds(HashSet<int> lnkIds, LinkType type);

        // FUNCTIONAL FAMILIES
        Dictionary<int, IFunctionalFamilyDto> GetFunctionalFamilyByIdsAsDictionary(HashSet<int> functionalFamilyIds);
        /// <summary>
        /// Functional families come either as a dictionary for given ids or as a list of all of
        /// them.
        /// </summary>
        List<IFunctionalFamilyDto> GetAllFunctionalFamily();
        
        // MODULES
        List<IModuleDto> GetAllModules();

        // RIGHTS
        IContributorRightsDto GetUserModuleFunctionRights(RightsArgs rightsArgs);
        /// <summary>
        /// Employee counterpart of GetUserModuleFunctionRights, taking the same RightsArgs and
        /// returning the same rights DTO.
        /// </summary>
        IContributorRightsDto GetEmployeeModuleFunctionRights(RightsArgs rightsArgs);

        // PAINTINGS
        IEnumerable<IPaintingDto> GetPaintings(PaintingExpandMode paintingExpandMode, int companyId);
        /// <summary>
        /// Paintings follow the same read, delete and save pattern as treatments and materials,
        /// scoped by expand mode and company.
        /// </summary>
        IEnumerable<IPaintingDto> GetPaintingsByIds(HashSet<int> paintingIds, PaintingExpandMode paintingExpandMode, int companyId);
        int DeletePaintings(HashSet<int> paintingIds);
        IEnumerable<IPaintingDto> SavePaintings(List<IPaintingSaveDto> paintingSaveDtos);

        // TOOLING
        List<IToolingDto> GetToolingForMachining(int companyId, Usinage machining);
        /// <summary>
        /// Bool counterpart of GetToolingForMachining, so a caller can test for tooling before
        /// fetching the list.
        /// </summary>
        bool HasToolingForMachining(int companyId, Usinage machining);
        Dictionary<int, IToolingDto> GetToolingByIds(HashSet<int> toolingIds);
        /// <summary>
        /// The tooling groupings by treatment and by painting both return one list per key and take
        /// a company id.
        /// </summary>
        Dictionary<int, List<IToolingDto>> GetToolingByTreatmentIdsAsDictionaryByTreatmentId(HashSet<int> treatmentIds, int companyId);
        Dictionary<int, List<IToolingDto>> GetToolingByPaintingIdsAsDictionaryByPaintingId(HashSet<int> paintingIds, int companyId);

        // WEEK INFO > USED IN DETAIL PLANNING
        IEnumerable<IWeekInfo> GetWeekInfos(DateTime startDate, int weeksCount);
    }
}
