/*
 * Wraps two backend HTTP endpoints, one that posts a conversion request and one that reads its
 * status, on top of the shared call logic in BackendServiceClientBase. Each endpoint has a
 * blocking method, a public async method and a private async method that takes a cancellation
 * token. The first two both pass CancellationToken.None to the third. The private method builds a
 * BackendServiceQuery with the URL, verb and content types, then hands it with the query DTO to
 * CallAsync, which returns the typed BackendServiceResponse.
 */
using ZalneBex.Cad.Interface.Ifc;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Base.BackendService.Clients.Cad
{
    public class InterfaceClient : BackendServiceClientBase
    {
        public InterfaceClient(System.Net.Http.HttpClient httpClient)
            : base(httpClient)
        {
        }

        public virtual BackendServiceResponse<ConvertIfcToCam3DWorkUnitResponseDto> ConvertIfcToCam3DWorkUnit(ConvertIfcToCam3DWorkUnitQueryDto queryDto)
        {
            // Running the async call on the thread pool before blocking keeps its continuations
            // off any caller synchronization context, so a blocking wait from a UI or request
            // thread does not deadlock.
            return Task.Run(() => ConvertIfcToCam3DWorkUnitAsync(queryDto, CancellationToken.None)).GetAwaiter().GetResult();
        }
        public virtual Task<BackendServiceResponse<ConvertIfcToCam3DWorkUnitResponseDto>> ConvertIfcToCam3DWorkUnitAsync(ConvertIfcToCam3DWorkUnitQueryDto queryDto)
        {
            return ConvertIfcToCam3DWorkUnitAsync(queryDto, CancellationToken.None);
        }
        private async Task<BackendServiceResponse<ConvertIfcToCam3DWorkUnitResponseDto>> ConvertIfcToCam3DWorkUnitAsync(ConvertIfcToCam3DWorkUnitQueryDto queryDto, CancellationToken cancellationToken)
        {
            var __query = new BackendServiceQuery
            {
                Url = "api/cad/v2/interface/ifc/convertIfcToCam3DWorkUnit",
                Method = HttpMethod.Post,
                ContentType = ContentType.MultipartFormData,
                AcceptType = ContentType.Json
            };

            return await CallAsync<ConvertIfcToCam3DWorkUnitResponseDto>(__query, queryDto, cancellationToken).ConfigureAwait(false);
        }

        public virtual BackendServiceResponse<ConvertIfcToCam3DWorkUnitStatusResponseDto> ConvertIfcToCam3DWorkUnitStatus(ConvertIfcToCam3DWorkUnitStatusQueryDto queryDto)
        {
            return Task.Run(() => ConvertIfcToCam3DWorkUnitStatusAsync(queryDto, CancellationToken.None)).GetAwaiter().GetResult();
        }
        public virtual Task<BackendServiceResponse<ConvertIfcToCam3DWorkUnitStatusResponseDto>> ConvertIfcToCam3DWorkUnitStatusAsync(ConvertIfcToCam3DWorkUnitStatusQueryDto queryDto)
        {
            return ConvertIfcToCam3DWorkUnitStatusAsync(queryDto, CancellationToken.None);
        }
        private async Task<BackendServiceResponse<ConvertIfcToCam3DWorkUnitStatusResponseDto>> ConvertIfcToCam3DWorkUnitStatusAsync(ConvertIfcToCam3DWorkUnitStatusQueryDto queryDto, CancellationToken cancellationToken)
        {
            var __query = new BackendServiceQuery
            {
                Url = "api/cad/v2/interface/ifc/convertIfcToCam3DWorkUnitStatus",
                Method = HttpMethod.Get
            };

            return await CallAsync<ConvertIfcToCam3DWorkUnitStatusResponseDto>(__query, queryDto, cancellationToken).ConfigureAwait(false);
        }

    }

}
