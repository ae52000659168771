/*
 * Client for tooling data in which each method hands its query DTO to the inherited CallEndpoint,
 * along with an HTTP verb and a route constant from Ur, and returns the typed Result it produces.
 */
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Toolings.Endpoints.GetAll;
using NormeLin.HttpServices.Toolings.Endpoints.GetHasToolingForCorrelation;
using ObvaTec;
using ObvaTec.Enums;
using System.Text.Json;

namespace NormeLin.HttpServices.Toolings
{

    public class ToolingHttpService : DataHttpService, IToolingHttpService
    {

        /// <summary>
        /// Passes both dependencies straight to DataHttpService; this class holds no state of its
        /// own.
        /// </summary>
        public ToolingHttpService(IHttpService httpService, IUserContext userContext) : base(httpService, userContext)
        {
        }

        /// <summary>
        /// Sent as POST, and the tooling list comes back wrapped in ItemsResponseDto.
        /// </summary>
        public async Task<Result<ItemsResponseDto<Dto.ToolingDto>>> GetAll(GetAllToolingQueryDto query, CancellationToken cancellationToken)
            => await CallEndpoint<GetAllToolingQueryDto, ItemsResponseDto<Dto.ToolingDto>>(HttpMethodType.Post, Ur.Data_Tooling, query, cancellationToken);

        /// <summary>
        /// Sent as GET, unlike GetAll, even though it also carries a query DTO.
        /// </summary>
        public async Task<Result<GetHasToolingForCorrelationResponseDto>> GetHasToolingForCorrelation(GetHasToolingForCorrelationQueryDto query, CancellationToken cancellationToken)
            => await CallEndpoint<GetHasToolingForCorrelationQueryDto, GetHasToolingForCorrelationResponseDto>(HttpMethodType.Get, Ur.Data_Tooling_HasForCorrelation, query, cancellationToken);

    }
}
