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
    // BackendApiCallerBaseInfo make throw.
    public partial class BaseInfosApiClient
    {
        private HttpClient _httpClient;

        public BaseInfosApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        public virtual Task<IEnumerable<StorageDto>> SaveStoragesAsync(IEnumerable<StorageDto> storages, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("BaseInfosApiClient.SaveStoragesAsync: its body did not come with the commit");
        }

        public virtual Task<IEnumerable<TreatmentDto>> GetTreatmentsAsync(TreatmentExpandMode? treatmentExpandMode, int? companyId, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("BaseInfosApiClient.GetTreatmentsAsync: its body did not come with the commit");
        }

        public virtual Task<int> DeleteTreatmentsAsync(IEnumerable<int> treatmentIdToDeleteList, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("BaseInfosApiClient.DeleteTreatmentsAsync: its body did not come with the commit");
        }

        public virtual Task<IEnumerable<TreatmentDto>> SaveTreatmentsAsync(IEnumerable<TreatmentSaveDto> treatmentToSaveList, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("BaseInfosApiClient.SaveTreatmentsAsync: its body did not come with the commit");
        }

        public virtual Task<IEnumerable<UnitDto>> GetActiveUnitsAsync(CancellationToken cancellationToken)
        {
            throw new NotSupportedException("BaseInfosApiClient.GetActiveUnitsAsync: its body did not come with the commit");
        }

        public virtual Task<IEnumerable<UserDto>> GetUsersAsync(CancellationToken cancellationToken)
        {
            throw new NotSupportedException("BaseInfosApiClient.GetUsersAsync: its body did not come with the commit");
        }

        public virtual Task<IEnumerable<EnumValueDto>> GetEnumValuesByEnumIdsAsync(IEnumerable<int> enumIds, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("BaseInfosApiClient.GetEnumValuesByEnumIdsAsync: its body did not come with the commit");
        }

        public virtual Task<IEnumerable<ProductDto>> GetProductsAsync(ProductExpandMode? productExpandMode, CancellationToken cancellationToken)
        {
            throw new NotSupportedException("BaseInfosApiClient.GetProductsAsync: its body did not come with the commit");
        }

        public virtual IEnumerable<CompanyDto> GetCompanies(int userId)
        {
            throw new NotSupportedException("BaseInfosApiClient.GetCompanies: its body did not come with the commit");
        }

        public virtual IEnumerable<MaterialDto> GetMaterials(MaterialExpandMode? materialExpandMode, int? companyId)
        {
            throw new NotSupportedException("BaseInfosApiClient.GetMaterials: its body did not come with the commit");
        }

        public virtual IEnumerable<ProfileDto> GetProfiles()
        {
            throw new NotSupportedException("BaseInfosApiClient.GetProfiles: its body did not come with the commit");
        }

        public virtual IEnumerable<ProfileDto> GetProfilesOfDefaultStockUnit()
        {
            throw new NotSupportedException("BaseInfosApiClient.GetProfilesOfDefaultStockUnit: its body did not come with the commit");
        }

        public virtual IEnumerable<ProfileDto> GetProfilesForUnit(int unit)
        {
            throw new NotSupportedException("BaseInfosApiClient.GetProfilesForUnit: its body did not come with the commit");
        }

        public virtual IEnumerable<ContactDto> GetContacts(int supplierId)
        {
            throw new NotSupportedException("BaseInfosApiClient.GetContacts: its body did not come with the commit");
        }

        public virtual IEnumerable<StorageDto> GetStorages(int? companyId)
        {
            throw new NotSupportedException("BaseInfosApiClient.GetStorages: its body did not come with the commit");
        }

        public virtual IEnumerable<LocationDto> GetLocations(int? companyId, int? storageId)
        {
            throw new NotSupportedException("BaseInfosApiClient.GetLocations: its body did not come with the commit");
        }

        public virtual IEnumerable<LocationDto> GetDefaultLocationForCompany(int companyId)
        {
            throw new NotSupportedException("BaseInfosApiClient.GetDefaultLocationForCompany: its body did not come with the commit");
        }

        public virtual IEnumerable<CountryDto> GetCountries()
        {
            throw new NotSupportedException("BaseInfosApiClient.GetCountries: its body did not come with the commit");
        }

        public virtual IEnumerable<AddressDto> GetAddresses(int? companyId, int? contractId, int? projectId, int? supplierId, AddressScope scope)
        {
            throw new NotSupportedException("BaseInfosApiClient.GetAddresses: its body did not come with the commit");
        }
    }
}
