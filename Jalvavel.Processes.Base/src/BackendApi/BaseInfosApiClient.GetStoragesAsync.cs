using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZalneBex.Base;
using ZalneBex.Enums.Base;

namespace Jalvavel.Processes.Base.BackendApi
{
    public partial class BaseInfosApiClient : BackendApiClientBase
    {
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async Task<IEnumerable<StorageDto>> GetStoragesAsync(int? companyId, StorageExpandMode? storageExpandMode)
        {
            return await Task.Run(async () => await GetStoragesAsync(companyId, storageExpandMode, CancellationToken.None));
        }

        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async Task<int> DeleteStoragesAsync(IEnumerable<int> storageIdToDeleteList)
        {
            return await Task.Run(async () => await DeleteStoragesAsync(storageIdToDeleteList, CancellationToken.None));
        }

        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async Task<IEnumerable<LocationDto>> GetLocationsAsync(int? companyId, int? storageId, int? locationId)
        {
            return await Task.Run(async () => await GetLocationsAsync(companyId, storageId, locationId, CancellationToken.None));
        }

        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async Task<IEnumerable<LocationDto>> GetDefaultLocationForCompanyAsync(int companyId)
        {
            return await Task.Run(async () => await GetDefaultLocationForCompanyAsync(companyId, CancellationToken.None));
        }

        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async Task<int> DeleteLocationsAsync(IEnumerable<int> locationIdToDeleteList)
        {
            return await Task.Run(async () => await DeleteLocationsAsync(locationIdToDeleteList, CancellationToken.None));
        }
    }

}
