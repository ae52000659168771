namespace Jalvavel.Processes.Base.BackendApi
{
    using ZalneBex.Base;
    using ZalneBex.Enums.Base;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using ValvoNia.Base.Enums;

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class BaseInfosApiClient : Jalvavel.Processes.Base.BackendApi.BackendApiClientBase
    {
        public async Task<System.Collections.Generic.IEnumerable<AddressDto>> GetAddressesAsync(System.Nullable<int> companyId, System.Nullable<int> contractId, System.Nullable<int> projectId, System.Nullable<int> supplierId, string scope)
        {
            return await this.GetAddressesAsync(companyId, contractId, projectId, supplierId, scope, System.Threading.CancellationToken.None);
        }

        public async Task<System.Collections.Generic.IEnumerable<PaintingDto>> GetPaintingsAsync(System.Nullable<ZalneBex.Enums.Base.PaintingExpandMode> paintingExpandMode, System.Nullable<int> companyId)
        {
            return await this.GetPaintingsAsync(paintingExpandMode, companyId, System.Threading.CancellationToken.None);
        }

        public async Task<int> DeletePaintingsAsync(System.Collections.Generic.IEnumerable<int> countriesIds)
        {
            return await this.DeletePaintingsAsync(countriesIds, System.Threading.CancellationToken.None);
        }

        public async Task<System.Collections.Generic.IEnumerable<PaintingDto>> SavePaintingsAsync(System.Collections.Generic.IEnumerable<PaintingSaveDto> paintingToSaveList)
        {
            return await this.SavePaintingsAsync(paintingToSaveList, System.Threading.CancellationToken.None);
        }

        public async Task<MachineDto> GetMacheinesByTypeAsync(Usinage? machining, int? companyId)
        {
            return await this.GetMacheinesByTypeAsync(machining, companyId, System.Threading.CancellationToken.None);
        }
    }
}
