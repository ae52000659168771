/*
 * Gathers reference-data lookups for profiles, materials, material types and codes, treatments,
 * paintings, scraps, storages, locations, units, links, enum values, users, functional families,
 * rights and tooling. Most bulk readers take a HashSet of ids, so duplicate ids collapse before
 * they reach the provider. Company-scoped readers take a company id as well. The Manage methods
 * take a manager object rather than returning data; only ManageStorages and ManageLocations return
 * IManagerResult values. GetProfileWithEquality returns an unnamed pair of profiles, so callers
 * tell the two apart by tuple position.
 */
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Rights;
using Jalvavel.Logic.Objects.Stock;

namespace Jalvavel.Logic.Objects.Providers.Base {
	public interface IBaseInfosProvider {
		IProfile GetProfile(int prfId);
		List<IProfile> GetProfilesByIds(HashSet<int> prfIds);
		List<IProfile> GetProfiles();
		List<IProfile> GetProfilesOfDefaultStockUnit();
		List<IProfile> GetProfilesForUnit(int unitId);
		(IProfile, IProfile) GetProfileWithEquality(int profileId);
		/// <summary>
		/// Derives a weight from a profile category, a profile weight, length, width and density,
		/// with a flag that selects exact plate weight. The signature does not fix the units of any
		/// input.
		/// </summary>
		double GetWeightProfile(string profileCategory, double profileWeight, double length, double width, double density, bool exactPlateWeight);
		bool HasProfileEqualities();

		List<IMaterial> GetMaterialsByIds(HashSet<int> matIdList, bool withDefaultDensity);
		List<IMaterial> GetMaterials();
		void ManageMaterial(IMaterialManager materialManager);
		List<IMaterial> GetMaterialEquivalenceByMaterialIds(HashSet<int> materialIds, int companyId);

		List<IMaterialType> GetMaterialTypeByIds(HashSet<int> materialTypeIds);
		List<IMaterialType> GetMaterialTypes();
		void ManageMaterialType(IMaterialTypeManager materialManager);

		List<IMaterialCode> GetMaterialCodeByMaterialIds(HashSet<int> materialIds, int companyId);
		List<IMaterialCode> GetMaterialCodeByMaterialTypeIds(HashSet<int> materialTypeIds, int companyId);
		List<IMaterialCode> GetMaterialCodeByCompanyId(int companyId);
		List<IMaterialCode> GetMaterialCodeByIds(HashSet<int> materialCodeIds);

		List<ITreatment> GetTreatments();
		ITreatment GetTreatment(int trtId);
		List<ITreatment> GetTreatmentsByIds(HashSet<int> treatmentIds);
		void ManageTreatment(ITreatmentManager treatmentManager);

		IPainting GetPainting(int pntId);

		List<IScrap> GetScraps(int cpyId);
		IScrap GetScrap(int scpId);

		List<IPlateScrap> GetPlateScraps(int cpyId);
		IPlateScrap GetPlateScrap(int pscId);

		/// <summary>
		/// Takes millimetre dimensions, as the parameter names state, and answers for one company
		/// with a bool.
		/// </summary>
		bool IsPlateOffcutReusable(int cpyId, double mmLength, double mmWidth, double mmThickness);

		List<IStorage> GetStorages(int cpyId);
		List<IStorage> GetStorageByIds(HashSet<int> storageIds);

		/// <summary>
		/// locationId defaults to -1 when omitted.
		/// </summary>
		List<ILocation> GetLocations(int companyId, HashSet<int> storageIds, int locationId = -1);
		List<ILocation> GetDefaultLocationForCompany(int companyId);
		List<ILocation> GetLocationByIds(HashSet<int> locationIds, bool withStorage);

		List<IUnit> GetActiveUnits();
		List<IUnit> GetUnitByIds(HashSet<int> unitIds);
		IUnit GetUnit(int uniId);

		IStockJsonExportParam GetStockJsonExportParam(int cpyId);

		List<ILink> GetLinkByIds(HashSet<int> lnkIds, LinkType type);

		List<IEnumValue> GetEnumValuesByEnumIds(HashSet<int> enumIds);

		List<IUser> GetUsers();
		List<IFunctionalFamily> GetFunctionalFamilyByIds(HashSet<int> functionalFamilyIds);
		List<IFunctionalFamily> GetAllFunctionalFamily();

		/// <summary>
		/// User and employee rights are read through separate methods that take the same
		/// RightsArgs.
		/// </summary>
		IContributorRights GetUserModuleFunctionRights(RightsArgs rightsArgs);
		IContributorRights GetEmployeeModuleFunctionRights(RightsArgs rightsArgs);

		IEnumerable<IPainting> GetPaintings();
		IEnumerable<IPainting> GetPaintingsByIds(HashSet<int> pntIdList);
		void ManagePainting(IPaintingManager paintingManager);

		List<ITooling> GetToolingForMachining(int companyId, Usinage machining);
		/// <summary>
		/// Takes the same arguments as GetToolingForMachining but returns only a bool.
		/// </summary>
		bool HasToolingForMachining(int companyId, Usinage machining);
		List<ITooling> GetToolingByIds(HashSet<int> toolingIds);
		List<ITooling> GetToolingByTreatmentIds(HashSet<int> treatmentIds, int companyId);
		List<ITooling> GetToolingByPaintingIds(HashSet<int> paintingIds, int companyId);

		List<ILocation> GetLocationByStorageIds(HashSet<int> storageIds);

		(IManagerResult, IManagerResult) ManageStorages(IStorageManager storageManager, ILocationManager locationManager);
		/// <summary>
		/// Returns a single result. ManageStorages above takes both a storage manager and a
		/// location manager and returns an unnamed pair of results.
		/// </summary>
		IManagerResult ManageLocations(ILocationManager locationManager);
	}
}
