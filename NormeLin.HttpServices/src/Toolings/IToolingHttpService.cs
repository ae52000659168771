/*
 * Read-only tooling contract: a listing of tooling DTOs and a check of whether tooling exists for
 * a correlation, each returning a Result and accepting an optional cancellation token.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Toolings.Endpoints.GetAll;
using NormeLin.HttpServices.Toolings.Endpoints.GetHasToolingForCorrelation;

namespace NormeLin.HttpServices.Toolings;

public interface IToolingHttpService
{
    Task<Result<ItemsResponseDto<Dto.ToolingDto>>> GetAll(
        GetAllToolingQueryDto query,
        CancellationToken cancellationToken = default
    );

    Task<Result<GetHasToolingForCorrelationResponseDto>> GetHasToolingForCorrelation(
        GetHasToolingForCorrelationQueryDto query,
        CancellationToken cancellationToken = default
    );
}
