using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ZalneBex.Base;
using ZalneBex.Enums.Base;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated body of this client did not come with the commit: its constructor keeps the
    // HttpClient as the other generated clients do, and the calls that its other piece and
    // BackendApiCallerBaseInfo make are written on the back-end's base-info routes (177's BaseInfosController,
    // under api/sp/backend/baseinfos).
    public partial class BaseInfosApiClient
    {
        private HttpClient _httpClient;
        private Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings = new Lazy<Newtonsoft.Json.JsonSerializerSettings>(() => new Newtonsoft.Json.JsonSerializerSettings(), true);

        public BaseInfosApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public virtual Task<IEnumerable<StorageDto>> SaveStoragesAsync(IEnumerable<StorageDto> storages, CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<StorageDto>>(_httpClient, "POST", "api/sp/backend/baseinfos/storages/save", storages, cancellationToken);
        }

        public virtual Task<IEnumerable<TreatmentDto>> GetTreatmentsAsync(TreatmentExpandMode? treatmentExpandMode, int? companyId, CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<TreatmentDto>>(_httpClient, "GET", Query("api/sp/backend/baseinfos/treatments", Value("treatmentExpandMode", treatmentExpandMode), Value("companyId", companyId)), null, cancellationToken);
        }

        public virtual Task<int> DeleteTreatmentsAsync(IEnumerable<int> treatmentIdToDeleteList, CancellationToken cancellationToken)
        {
            return SendAsync<int>(_httpClient, "DELETE", "api/sp/backend/baseinfos/treatments", treatmentIdToDeleteList, cancellationToken);
        }

        public virtual Task<IEnumerable<TreatmentDto>> SaveTreatmentsAsync(IEnumerable<TreatmentSaveDto> treatmentToSaveList, CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<TreatmentDto>>(_httpClient, "POST", "api/sp/backend/baseinfos/treatments/save", treatmentToSaveList, cancellationToken);
        }

        public virtual Task<IEnumerable<UnitDto>> GetActiveUnitsAsync(CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<UnitDto>>(_httpClient, "GET", "api/sp/backend/baseinfos/units", null, cancellationToken);
        }

        public virtual Task<IEnumerable<UserDto>> GetUsersAsync(CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<UserDto>>(_httpClient, "GET", "api/sp/backend/baseinfos/users", null, cancellationToken);
        }

        public virtual Task<IEnumerable<EnumValueDto>> GetEnumValuesByEnumIdsAsync(IEnumerable<int> enumIds, CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<EnumValueDto>>(_httpClient, "PATCH", "api/sp/backend/baseinfos/enumvalues", enumIds, cancellationToken);
        }

        public virtual Task<IEnumerable<ProductDto>> GetProductsAsync(ProductExpandMode? productExpandMode, CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<ProductDto>>(_httpClient, "GET", Query("api/sp/backend/baseinfos/products", Value("productExpandMode", productExpandMode)), null, cancellationToken);
        }

        public virtual IEnumerable<CompanyDto> GetCompanies(int userId)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<IEnumerable<CompanyDto>>(_httpClient, "GET", Query("api/sp/backend/baseinfos/companies", Value("userId", userId)), null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual IEnumerable<MaterialDto> GetMaterials(MaterialExpandMode? materialExpandMode, int? companyId)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<IEnumerable<MaterialDto>>(_httpClient, "GET", Query("api/sp/backend/baseinfos/materials", Value("materialExpandMode", materialExpandMode), Value("companyId", companyId)), null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual IEnumerable<ProfileDto> GetProfiles()
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<IEnumerable<ProfileDto>>(_httpClient, "GET", "api/sp/backend/baseinfos/profiles", null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual IEnumerable<ProfileDto> GetProfilesOfDefaultStockUnit()
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<IEnumerable<ProfileDto>>(_httpClient, "GET", "api/sp/backend/baseinfos/profiles/defaultstockunit", null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual IEnumerable<ProfileDto> GetProfilesForUnit(int unit)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<IEnumerable<ProfileDto>>(_httpClient, "GET", Query("api/sp/backend/baseinfos/profiles/forunit", Value("unitId", unit)), null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual IEnumerable<ContactDto> GetContacts(int supplierId)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<IEnumerable<ContactDto>>(_httpClient, "GET", Query("api/sp/backend/baseinfos/contacts", Value("supplierId", supplierId)), null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual IEnumerable<StorageDto> GetStorages(int? companyId)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<IEnumerable<StorageDto>>(_httpClient, "GET", Query("api/sp/backend/baseinfos/storages", Value("companyId", companyId)), null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual IEnumerable<LocationDto> GetLocations(int? companyId, int? storageId)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<IEnumerable<LocationDto>>(_httpClient, "GET", Query("api/sp/backend/baseinfos/locations", Value("companyId", companyId), Value("storageId", storageId)), null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual IEnumerable<LocationDto> GetDefaultLocationForCompany(int companyId)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<IEnumerable<LocationDto>>(_httpClient, "GET", Query("api/sp/backend/baseinfos/defaultlocation", Value("companyId", companyId)), null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual IEnumerable<CountryDto> GetCountries()
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<IEnumerable<CountryDto>>(_httpClient, "GET", "api/sp/backend/baseinfos/countries", null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }

        public virtual IEnumerable<AddressDto> GetAddresses(int? companyId, int? contractId, int? projectId, int? supplierId, AddressScope scope)
        {
            return System.Threading.Tasks.Task.Run(() => SendAsync<IEnumerable<AddressDto>>(_httpClient, "GET", Query("api/sp/backend/baseinfos/addresses", Value("companyId", companyId), Value("contractId", contractId), Value("projectId", projectId), Value("supplierId", supplierId), Value("scope", scope)), null, System.Threading.CancellationToken.None)).GetAwaiter().GetResult();
        }
    

        // The token-taking requests that the parameterless and cancellation-free overloads of pieces .ObjectResponseResult, .GetStoragesAsync and .GetCountriesAsync forward to.
        public virtual Task<IEnumerable<CountryDto>> GetCountriesAsync(CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<CountryDto>>(_httpClient, "GET", "api/sp/backend/baseinfos/countries", null, cancellationToken);
        }

        public virtual Task<IEnumerable<FunctionalFamilyDto>> GetFunctionalFamiliesAsync(CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<FunctionalFamilyDto>>(_httpClient, "GET", "api/sp/backend/baseinfos/functionalfamily/all", null, cancellationToken);
        }

        public virtual Task<IEnumerable<ModuleDto>> GetModulesAsync(CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<ModuleDto>>(_httpClient, "GET", "api/sp/backend/baseinfos/modules", null, cancellationToken);
        }

        public virtual Task<IEnumerable<ProfileDto>> GetProfilesAsync(CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<ProfileDto>>(_httpClient, "GET", "api/sp/backend/baseinfos/profiles", null, cancellationToken);
        }

        public virtual Task<int> DeleteStoragesAsync(IEnumerable<int> storageIdToDeleteList, CancellationToken cancellationToken)
        {
            return SendAsync<int>(_httpClient, "DELETE", "api/sp/backend/baseinfos/storages", storageIdToDeleteList, cancellationToken);
        }

        public virtual Task<IEnumerable<LocationDto>> GetLocationsAsync(int? companyId, int? storageId, int? locationId, CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<LocationDto>>(_httpClient, "GET", Query("api/sp/backend/baseinfos/locations", Value("companyId", companyId), Value("storageId", storageId), Value("locationId", locationId)), null, cancellationToken);
        }

        public virtual Task<IEnumerable<LocationDto>> GetDefaultLocationForCompanyAsync(int companyId, CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<LocationDto>>(_httpClient, "GET", Query("api/sp/backend/baseinfos/defaultlocation", Value("companyId", companyId)), null, cancellationToken);
        }

        public virtual Task<int> DeleteLocationsAsync(IEnumerable<int> locationIdToDeleteList, CancellationToken cancellationToken)
        {
            return SendAsync<int>(_httpClient, "DELETE", "api/sp/backend/baseinfos/locations", locationIdToDeleteList, cancellationToken);
        }

        // The country save and delete that piece .GetCountriesAsync forwards to.
        public virtual Task<IEnumerable<CountryDto>> SaveAllCountriesAsync(IEnumerable<CountrySaveDto> countryToSaveList, CancellationToken cancellationToken)
        {
            return SendAsync<IEnumerable<CountryDto>>(_httpClient, "POST", "api/sp/backend/baseinfos/countries/save", countryToSaveList, cancellationToken);
        }

        public virtual Task<int> DeleteCountriesAsync(IEnumerable<int> countriesIds, CancellationToken cancellationToken)
        {
            return SendAsync<int>(_httpClient, "DELETE", "api/sp/backend/baseinfos/countries", countriesIds, cancellationToken);
        }
    }
}
