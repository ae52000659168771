/*
 * Exposes company, contact, location, storage, material, treatment, painting, address, product,
 * country, rights and tooling data through one object. The constructor receives six providers and
 * stores them in fields. Each query or manage method then makes a single call to one of those
 * providers and returns its result unchanged, with no caching, validation or mapping. Contacts,
 * addresses, products and countries go to their own providers, companies and company parameters go
 * to companyProvider, and the remaining calls go to baseInfosProvider. Dispose only sets a flag
 * and leaves the providers untouched.
 */
using NormeLin.Base.Providers.Base;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Providers.Base;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Base;
using System;
using System.Collections.Generic;
using ZalneBex.Enums.Stock;
using Jalvavel.Logic.Objects.Rights;
using Newtonsoft.Json;

namespace Jalvavel.Logic.Repositories.Base
{
    /// <summary>
    /// Declared internal, so only code in the same assembly can name or construct this class
    /// directly.
    /// </summary>
    internal class BaseInfoRepository : RepositoryBase, IBaseInfoRepository
    {
        #region Constructor

        /// <summary>
        /// The providers are stored as given, with no null checks. A null provider fails only
        /// later, with a NullReferenceException from the first method that uses it, not here.
        /// </summary>
        public BaseInfoRepository(
              ICompanyProvider companyProvider
            , IContactProvider contactProvider
            , IBaseInfosProvider baseInfosProvider
            , IAddressProvider addressProvider
            , IProductProvider productProvider
            , ICountryProvider countryProvider)
        {
            this.companyProvider = companyProvider;
            this.contactProvider = contactProvider;
            this.baseInfosProvider = baseInfosProvider;
            this.addressProvider = addressProvider;
            this.productProvider = productProvider;
            this.countryProvider = countryProvider;
        }

        #endregion

        #region IBaseInfoRepository  Members
        
        /// <summary>
        /// This overload and GetContactsByIds both call overloads of contactProvider.GetContacts,
        /// one with a single supId and one with a set of ids.
        /// </summary>
        public List<IContact> GetContacts(int supId)
        {
            return contactProvider.GetContacts(supId);
        }

        /// <summary>
        /// Because the ids arrive as a HashSet, duplicates are removed before the provider sees
        /// them.
        /// </summary>
        public List<IContact> GetContactsByIds(HashSet<int> conIds)
        {
            return contactProvider.GetContacts(conIds);
        }

        /// <summary>
        /// The -1 default for locationId is forwarded unchanged, so any meaning it has is decided
        /// by baseInfosProvider, not here.
        /// </summary>
        public List<ILocation> GetLocations(int companyId, HashSet<int> storageIds, int locationId = -1)
        {
            return baseInfosProvider.GetLocations(companyId, storageIds, locationId);
        }

        public List<IStorage> GetStorages(int cpyId)
        {
            return baseInfosProvider.GetStorages(cpyId);
        }

        public List<IStorage> GetStorageByIds(HashSet<int> storageIds)
        {
            return baseInfosProvider.GetStorageByIds(storageIds);
        }

        public List<ICompany> GetUserCompanies(int userId)
        {
            return companyProvider.GetUserCompanies(userId);
        }

        /// <summary>
        /// The name sequence is passed on without being enumerated here. If it is a deferred
        /// sequence, the provider decides when it is evaluated.
        /// </summary>
        public List<IParameter> GetParameters(int cpyId, IEnumerable<string> parameterNameList)
        {
            return companyProvider.GetParameters(cpyId, parameterNameList);
        }

        public IStockJsonExportParam GetStockJsonExportParam(int cpyId)
        {
            return baseInfosProvider.GetStockJsonExportParam(cpyId);
        }

        public List<IUnit> GetActiveUnits()
        {
            return baseInfosProvider.GetActiveUnits();
        }

        public List<IUnit> GetUnitByIds(HashSet<int> unitIds)
        {
            return baseInfosProvider.GetUnitByIds(unitIds);
        }

        public List<IUser> GetUsers()
        {
            return baseInfosProvider.GetUsers();
        }

        public List<ILocation> GetDefaultLocationForCompany(int companyId)
        {
            return baseInfosProvider.GetDefaultLocationForCompany(companyId);
        }

        public List<ILocation> GetLocationByIds(HashSet<int> locationIds, bool withStorage)
        {
            return baseInfosProvider.GetLocationByIds(locationIds, withStorage);
        }

        public List<ILocation> GetLocationByStorageIds(HashSet<int> storageIds)
        {
            return baseInfosProvider.GetLocationByStorageIds(storageIds);
        }

        /// <summary>
        /// Both managers go to the provider in a single call, and its pair of results is returned
        /// as-is. The order in which storages and locations are applied is left to the provider.
        /// </summary>
        public (IManagerResult storageResult, IManagerResult locationResult) ManageStorages(IStorageManager storageManager, ILocationManager locationManager)
        {
            return baseInfosProvider.ManageStorages(storageManager, locationManager);
        }


        public IManagerResult ManageLocations(ILocationManager locationManager)
        {
            return baseInfosProvider.ManageLocations(locationManager);
        }

        public List<ICompany> GetEmployeeCompanies(int empId)
        {
            return companyProvider.GetEmployeeCompanies(empId);
        }

        /// <summary>
        /// Forwards to companyProvider.GetCompanies, whose name differs from this method's.
        /// </summary>
        public List<ICompany> GetCompaniesByIds(HashSet<int> cpyIds)
        {
            return companyProvider.GetCompanies(cpyIds);
        }

        public List<ICompany> GetAllCompanies()
        {
            return companyProvider.GetAllCompanies();
        }

        public IProfile GetProfile(int prfId)
        {
            return baseInfosProvider.GetProfile(prfId);
        }

        public List<IProfile> GetProfilesByIds(HashSet<int> prfIds)
        {
            return baseInfosProvider.GetProfilesByIds(prfIds);
        }
        
        /// <summary>
        /// The six arguments are forwarded in the same order, with no unit conversion or range
        /// check. The weight returned is whatever baseInfosProvider computes.
        /// </summary>
        public double GetWeightProfile(string profileCategory, double profileWeight, double length, double width, double density, bool exactPlateWeight)
        {
            return baseInfosProvider.GetWeightProfile(profileCategory, profileWeight, length, width, density, exactPlateWeight);
        }


        public bool HasProfileEqualities()
        {
            return baseInfosProvider.HasProfileEqualities();
        }


        public List<IMaterial> GetMaterialsByIds(HashSet<int> matIdList, bool withDefaultDensity)
        {
           return baseInfosProvider.GetMaterialsByIds(matIdList, withDefaultDensity);
        }

        public List<IMaterial> GetMaterials()
        {
            return baseInfosProvider.GetMaterials();
        }


        /// <summary>
        /// Returns nothing, so a failure can only reach the caller as an exception thrown by the
        /// provider. The same holds for the other void Manage methods.
        /// </summary>
        public void ManageMaterial(IMaterialManager materialManager)
        {
            baseInfosProvider.ManageMaterial(materialManager);
        }

        /// <summary>
        /// The companyId narrows the material lookup. Both arguments are forwarded unchanged.
        /// </summary>
        public List<IMaterial> GetMaterialEquivalenceByMaterialIds(HashSet<int> materialIds, int companyId)
        {
            return baseInfosProvider.GetMaterialEquivalenceByMaterialIds(materialIds, companyId);
        }


        public List<IMaterialType> GetMaterialTypeByIds(HashSet<int> materialTypeIds)
        {
            return baseInfosProvider.GetMaterialTypeByIds(materialTypeIds);
        }

        public List<IMaterialType> GetMaterialTypes()
        {
            return baseInfosProvider.GetMaterialTypes();
        }
        

        /// <summary>
        /// This method and the three that follow all read material codes from baseInfosProvider.
        /// They differ only in the key used: material ids, material type ids, company id or code
        /// ids.
        /// </summary>
        public List<IMaterialCode> GetMaterialCodeByMaterialIds(HashSet<int> materialIds, int companyId)
        {
            return baseInfosProvider.GetMaterialCodeByMaterialIds(materialIds, companyId);
        }

        public List<IMaterialCode> GetMaterialCodeByMaterialTypeIds(HashSet<int> materialTypeIds, int companyId)
        {
            return baseInfosProvider.GetMaterialCodeByMaterialTypeIds(materialTypeIds, companyId);
        }

        public List<IMaterialCode> GetMaterialCodeByCompanyId(int companyId)
        {
            return baseInfosProvider.GetMaterialCodeByCompanyId(companyId);
        }

        public List<IMaterialCode> GetMaterialCodeByIds(HashSet<int> materialCodeIds)
        {
            return baseInfosProvider.GetMaterialCodeByIds(materialCodeIds);
        }

        public void ManageMaterialType(IMaterialTypeManager materialTypeManager)
        {
            baseInfosProvider.ManageMaterialType(materialTypeManager);
        }


        public List<ITreatment> GetTreatments()
        {
            return baseInfosProvider.GetTreatments();
        }

        public ITreatment GetTreatment(int trtId)
        {
            return baseInfosProvider.GetTreatment(trtId);
        }

        public List<ITreatment> GetTreatmentsByIds(HashSet<int> treatmentIds)
        {
            return baseInfosProvider.GetTreatmentsByIds(treatmentIds);
        }

        public void ManageTreatment(ITreatmentManager treatmentManager)
        {
            baseInfosProvider.ManageTreatment(treatmentManager);
        }

        public IPainting GetPainting(int pntId)
        {
            return baseInfosProvider.GetPainting(pntId);
        }


        public List<IEnumValue> GetEnumValuesByEnumIds(HashSet<int> enumIds)
        {
            return baseInfosProvider.GetEnumValuesByEnumIds(enumIds);
        }


        /// <summary>
        /// The defaults (-1 for the three ids and AddressScope.None) are forwarded unchanged, in
        /// the same order, to addressProvider.GetAddresses.
        /// </summary>
        public IEnumerable<IAddress> GetAddresses(
              int companyId
            , int contractId = -1
            , int projectId = -1
            , int supplierId = -1
            , AddressScope scope = AddressScope.None
            )
        {
            return addressProvider.GetAddresses(companyId, contractId, projectId, supplierId, scope);
        }

        /// <summary>
        /// Calls the HashSet overload of addressProvider.GetAddresses, not a method named after
        /// this one.
        /// </summary>
        public List<IAddress> GetAddressesByIds(HashSet<int> adrIds)
        {
            return addressProvider.GetAddresses(adrIds);
        }

        public List<IAddress> GetAddressByCompanyIds(HashSet<int> companyIds)
        {
            return addressProvider.GetAddressByCompanyIds(companyIds);
        }

        public List<IProduct> GetProductByIds(HashSet<int> productIds)
        {
            return productProvider.GetProductByIds(productIds);
        }

        public List<IProduct> GetProductByIdsForWeight(HashSet<int> productIds)
        {
            return productProvider.GetProductByIdsForWeight(productIds);
        }

        public List<IProduct> GetAllProducts()
        {
            return productProvider.GetAllProducts();
        }


        public List<ICountry> GetAllCountries()
        {
            return countryProvider.GetAllCountries();
        }

        public List<ICountry> GetCountryByIds(HashSet<int> countryIds)
        {
            return countryProvider.GetCountryByIds(countryIds);
        }

        public void ManageCountry(ICountryManager countryManager)
        {
            countryProvider.ManageCountry(countryManager);
        }


        /// <summary>
        /// The link type comes from another namespace's enum and is forwarded with the ids
        /// unchanged.
        /// </summary>
        public List<ILink> GetLinkByIds(HashSet<int> lnkIds, ValvoNia.Base.Enums.LinkType type)
        {
            return baseInfosProvider.GetLinkByIds(lnkIds, type);
        }

        public List<IFunctionalFamily> GetFunctionalFamilyByIds(HashSet<int> functionalFamilyIds)
        {
            return baseInfosProvider.GetFunctionalFamilyByIds(functionalFamilyIds);
        }

        public List<IFunctionalFamily> GetAllFunctionalFamily()
        {
            return baseInfosProvider.GetAllFunctionalFamily();
        }

        /// <summary>
        /// This method and GetEmployeeModuleFunctionRights take the same RightsArgs type but call
        /// different provider methods, one for users and one for employees.
        /// </summary>
        public IContributorRights GetUserModuleFunctionRights(RightsArgs rightsArgs)
        {
            return baseInfosProvider.GetUserModuleFunctionRights(rightsArgs);
        }

        public IContributorRights GetEmployeeModuleFunctionRights(RightsArgs rightsArgs)
        {
            return baseInfosProvider.GetEmployeeModuleFunctionRights(rightsArgs);
        }


        public IEnumerable<IPainting> GetPaintings()
        {
            return baseInfosProvider.GetPaintings();
        }

        public IEnumerable<IPainting> GetPaintingsByIds(HashSet<int> pntIdList)
        {
            return baseInfosProvider.GetPaintingsByIds(pntIdList);
        }

        public void ManagePainting(IPaintingManager paintingManager)
        {
            baseInfosProvider.ManagePainting(paintingManager);
        }

        /// <summary>
        /// HasToolingForMachining takes the same two arguments, so a caller can check for tooling
        /// before fetching the list.
        /// </summary>
        public List<ITooling> GetToolingForMachining(int companyId, ValvoNia.Base.Enums.Usinage machining)
        {
            return baseInfosProvider.GetToolingForMachining(companyId, machining);
        }

        public bool HasToolingForMachining(int companyId, ValvoNia.Base.Enums.Usinage machining)
        {
            return baseInfosProvider.HasToolingForMachining(companyId, machining);
        }

        public List<ITooling> GetToolingByIds(HashSet<int> toolingIds)
        {
            return baseInfosProvider.GetToolingByIds(toolingIds);
        }

        /// <summary>
        /// Tooling can be looked up by treatment ids here or by painting ids below. Both lookups
        /// are narrowed by companyId.
        /// </summary>
        public List<ITooling> GetToolingByTreatmentIds(HashSet<int> treatmentIds, int companyId)
        {
            return baseInfosProvider.GetToolingByTreatmentIds(treatmentIds, companyId);
        }


        public List<ITooling> GetToolingByPaintingIds(HashSet<int> paintingIds, int companyId)
        {
            return baseInfosProvider.GetToolingByPaintingIds(paintingIds, companyId);
        }


        #endregion

        #region IDisposable Support
        /// <summary>
        /// Read and written only by Dispose(bool). No other method checks it, so the query methods
        /// keep working after Dispose.
        /// </summary>
        private bool disposedValue = false;
        /// <summary>
        /// These six provider fields are assigned only in the constructor and are shared by every
        /// forwarding method. Each method uses exactly one of them.
        /// </summary>
        private ICompanyProvider companyProvider;
        private IContactProvider contactProvider;
        private IBaseInfosProvider baseInfosProvider;
        private IAddressProvider addressProvider;
        private IProductProvider productProvider;
        private ICountryProvider countryProvider;

        /// <summary>
        /// The disposing argument is not consulted, and the providers are neither disposed nor
        /// cleared. After the first call sets the flag, later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }
        /// <summary>
        /// Calls Dispose(true) first, then GC.SuppressFinalize, which tells the runtime not to run
        /// a finalizer for this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
