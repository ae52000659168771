using ZalneBex.Base;
using System;
using System.Collections.Generic;
using ZalneBex.Enums.Base;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Base.BackendApi
{
#pragma warning disable

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class BaseInfosApiClient : BackendApiClientBase
    {
        public async Task<IEnumerable<TreatmentDto>> GetTreatmentsAsync(TreatmentExpandMode? treatmentExpandMode, int? companyId)
        {
            return await GetTreatmentsAsync(treatmentExpandMode, companyId, System.Threading.CancellationToken.None);
        }

        public async Task<IEnumerable<StorageDto>> GetStoragesAsync(int? companyId, StorageExpandMode? storageExpandMode)
        {
            return await GetStoragesAsync(companyId, storageExpandMode, System.Threading.CancellationToken.None);
        }

        public async Task<IEnumerable<StorageDto>> SaveStoragesAsync(IEnumerable<StorageDto> storages)
        {
            return await SaveStoragesAsync(storages, System.Threading.CancellationToken.None);
        }

        public async Task<int> DeleteTreatmentsAsync(IEnumerable<int> treatmentIdToDeleteList)
        {
            return await DeleteTreatmentsAsync(treatmentIdToDeleteList, System.Threading.CancellationToken.None);
        }


        public async Task<IEnumerable<TreatmentDto>> SaveTreatmentsAsync(IEnumerable<TreatmentSaveDto> treatmentToSaveList)
        {
            return await SaveTreatmentsAsync(treatmentToSaveList, System.Threading.CancellationToken.None);
        }
    }
}

#pragma warning restore
