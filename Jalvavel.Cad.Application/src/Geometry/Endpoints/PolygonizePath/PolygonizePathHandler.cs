/*
 * Handles the polygonize query by mapping the incoming path DTO to a domain Path with AutoMapper.
 * It passes that Path, the chordal error and the precision to the path service, then maps the
 * returned Path back into a response DTO. If cancellation was already requested, it returns a
 * cancelled task instead of a Result, so awaiting callers get an OperationCanceledException.
 * Service failures are logged, and their error is carried unchanged into a failed Result.
 */
using AutoMapper;
using MediatR;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.HttpServices.Geometry.Dto;
using Jalvavel.Cad.HttpServices.Geometry.Endpoints.PolygonizePath;
using Jalvavel.Cad.Services.Geometry;

namespace Jalvavel.Cad.Application.Geometry.Endpoints.PolygonizePath;

public class PolygonizePathHandler(ILogger<PolygonizePathHandler> logger,
        IMapper mapper, IPathService pathService)
    : IQueryHandler<PolygonizePathQueryDto, PolygonizePathResponseDto>
{
    /// <summary>
    /// Each dependency is null-checked at construction, so a missing registration fails when the
    /// handler is created rather than on first use.
    /// </summary>
    private readonly ILogger<PolygonizePathHandler> _logger = logger ?? 
        throw new ArgumentNullException(nameof(logger));

    private readonly IMapper _mapper = mapper ?? 
        throw new ArgumentNullException(nameof(mapper));

    private readonly IPathService _pathService = pathService ??
                                            throw new ArgumentNullException(nameof(pathService));
    
    public async Task<Result<PolygonizePathResponseDto>> Handle(
        PolygonizePathQueryDto query, CancellationToken cancellationToken)
    {
        _logger.LogDebug("Handling TransformPoint3DByMatrixQueryDto");
        // Cancellation is checked only once, before the service call. Any later cancellation is
        // left to the service through the token.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Operation was canceled");
            return await Task.FromCanceled<PolygonizePathResponseDto>(cancellationToken);
        }

        // The chordal error and precision are passed through as received, with no validation in
        // this handler.
        Result<Path> result = await _pathService.PolygonizePath(_mapper.Map<Path>(query.Path), query.ChordalError,
            query.Precision, cancellationToken);

        if (result.IsFailure)
        {
            _logger.LogError("Result value error. Error=" + result.Error.Message + ".");
            // The service's own error object is reused, so the endpoint reports that failure.
            return await Task.FromResult(Result.Failure<PolygonizePathResponseDto>(result.Error));
        }

        var response = new PolygonizePathResponseDto(_mapper.Map<PathDto>(result.Value));
        return await Task.FromResult(Result.Success(response));
    }
}
