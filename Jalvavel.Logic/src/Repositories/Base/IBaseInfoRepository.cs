/*
 * Declares read and write access to shared reference data: contacts, storages and locations,
 * companies, users, profiles, materials and material codes, treatments, paintings, addresses,
 * products, countries, links, functional families, tooling and rights. Lookups by id take a
 * HashSet, so the set itself holds each id once, and most lookups return lists. The Manage methods
 * take a manager object; for storages and locations together, one result is reported per manager.
 * The interface is internal, so only code in this assembly can implement or call it.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Rights;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Base;
using System;
using System.Collections.Generic;
using Object = System.Object;
using String = System.String;

#nullable disable
namespace Jalvavel.Logic.Repositories.Base;

internal interface IBaseInfoRepository
{
  List<IContact> GetContacts(int supId);

  /// <summary>
  /// Because the ids arrive as a HashSet, the set cannot hold a duplicate id; the same holds for
  /// every ByIds lookup below.
  /// </summary>
  List<IContact> GetContactsByIds(HashSet<int> conIds);

  List<IStorage> GetStorages(int cpyId);

  List<IStorage> GetStorageByIds(HashSet<int> storageIds);

  List<ICompany> GetUserCompanies(int userId);

  List<IParameter> GetParameters(int cpyId, IEnumerable<string> parameterNameList);

  /// <summary>
  /// storageIds is passed together with the company id, and locationId is optional, defaulting to
  /// -1 when the caller leaves it out.
  /// </summary>
  List<ILocation> GetLocations(
    int companyId,
    HashSet<int> storageIds,
    int locationId = -1);

  IStockJsonExportParam GetStockJsonExportParam(int cpyId);

  List<IUnit> GetActiveUnits();

  List<IUnit> GetUnitByIds(HashSet<int> unitIds);

  List<IUser> GetUsers();

  List<ILocation> GetDefaultLocationForCompany(int companyId);

  List<ILocation> GetLocationByIds(HashSet<int> locationIds, bool withStorage);

  List<ILocation> GetLocationByStorageIds(HashSet<int> storageIds);

  (IManagerResult storageResult, IManagerResult locationResult) ManageStorages(
    IStorageManager storageManager,
    ILocationManager locationManager);

  /// <summary>
  /// Returns a single result, unlike ManageStorages, which returns one result for storages and one
  /// for locations as a tuple.
  /// </summary>
  IManagerResult ManageLocations(ILocationManager locationManager);

  List<ICompany> GetEmployeeCompanies(int empId);

  List<ICompany> GetCompaniesByIds(HashSet<int> cpyIds);

  List<ICompany> GetAllCompanies();

  IProfile GetProfile(int prfId);

  List<IProfile> GetProfilesByIds(HashSet<int> prfIds);

  /// <summary>
  /// Returns a computed weight as a double rather than an entity; the caller supplies the profile
  /// category and weight, length, width, density and the exactPlateWeight flag.
  /// </summary>
  double GetWeightProfile(
    string profileCategory,
    double profileWeight,
    double length,
    double width,
    double density,
    bool exactPlateWeight);

  bool HasProfileEqualities();

  List<IMaterial> GetMaterialsByIds(HashSet<int> matIdList, bool withDefaultDensity);

  List<IMaterial> GetMaterials();

  void ManageMaterial(IMaterialManager materialManager);

  List<IMaterial> GetMaterialEquivalenceByMaterialIds(
    HashSet<int> materialIds,
    int companyId);

  List<IMaterialType> GetMaterialTypeByIds(HashSet<int> materialTypeIds);

  List<IMaterialType> GetMaterialTypes();

  /// <summary>
  /// companyId is passed alongside the material id set, as it is for the other material code and
  /// equivalence lookups by id.
  /// </summary>
  List<IMaterialCode> GetMaterialCodeByMaterialIds(HashSet<int> materialIds, int companyId);

  List<IMaterialCode> GetMaterialCodeByMaterialTypeIds(
    HashSet<int> materialTypeIds,
    int companyId);

  List<IMaterialCode> GetMaterialCodeByCompanyId(int companyId);

  List<IMaterialCode> GetMaterialCodeByIds(HashSet<int> materialCodeIds);

  void ManageMaterialType(IMaterialTypeManager materialTypeManager);

  List<ITreatment> GetTreatments();

  ITreatment GetTreatment(int trtId);

  List<ITreatment> GetTreatmentsByIds(HashSet<int> treatmentIds);

  void ManageTreatment(ITreatmentManager treatmentManager);

  IPainting GetPainting(int pntId);

  List<IEnumValue> GetEnumValuesByEnumIds(HashSet<int> enumIds);

  /// <summary>
  /// Only companyId is required: contractId, projectId and supplierId default to -1 and scope
  /// defaults to AddressScope.All when omitted.
  /// </summary>
  IEnumerable<IAddress> GetAddresses(
    int companyId,
    int contractId = -1,
    int projectId = -1,
    int supplierId = -1,
    AddressScope scope = AddressScope.All);

  List<IAddress> GetAddressesByIds(HashSet<int> adrIds);

  List<IAddress> GetAddressByCompanyIds(HashSet<int> companyIds);

  List<IProduct> GetProductByIds(HashSet<int> productIds);

  List<IProduct> GetProductByIdsForWeight(HashSet<int> productIds);

  List<IProduct> GetAllProducts();

  List<ICountry> GetAllCountries();

  List<ICountry> GetCountryByIds(HashSet<int> countryIds);

  void ManageCountry(ICountryManager countryManager);

  /// <summary>
  /// A single LinkType is given for the whole id set, so every id in one call is read with the same
  /// type.
  /// </summary>
  List<ILink> GetLinkByIds(HashSet<int> lnkIds, LinkType type);

  List<IFunctionalFamily> GetFunctionalFamilyByIds(HashSet<int> functionalFamilyIds);

  List<IFunctionalFamily> GetAllFunctionalFamily();

  /// <summary>
  /// Takes the same RightsArgs as GetEmployeeModuleFunctionRights and returns the same rights type.
  /// </summary>
  IContributorRights GetUserModuleFunctionRights(RightsArgs rightsArgs);

  IContributorRights GetEmployeeModuleFunctionRights(RightsArgs rightsArgs);

  IEnumerable<IPainting> GetPaintings();

  void ManagePainting(IPaintingManager paintingManager);

  IEnumerable<IPainting> GetPaintingsByIds(HashSet<int> pntIdList);

  List<ITooling> GetToolingForMachining(int companyId, Usinage machining);

  /// <summary>
  /// Returns only a boolean for the same company and machining arguments that
  /// GetToolingForMachining takes to return a list.
  /// </summary>
  bool HasToolingForMachining(int companyId, Usinage machining);

  List<ITooling> GetToolingByIds(HashSet<int> toolingIds);

  List<ITooling> GetToolingByTreatmentIds(HashSet<int> treatmentIds, int companyId);

  List<ITooling> GetToolingByPaintingIds(HashSet<int> paintingIds, int companyId);
}
