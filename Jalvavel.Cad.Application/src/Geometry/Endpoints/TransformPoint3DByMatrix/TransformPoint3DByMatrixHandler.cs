/*
 * Answers a query to transform a 3D point by a matrix: the handler maps the point and matrix DTOs
 * to geometry types, passes them to the transformation service, and maps the resulting point back
 * into a response DTO. A failure from the service is logged and returned as a failed result
 * carrying the same error. A token already cancelled on entry ends the call before any mapping.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using MediatR;
using GarteVia.Core.Messaging;
using Jalvavel.Cad.HttpServices.Geometry.Endpoints.TransformPoint3DByMatrix;
using Jalvavel.Cad.HttpServices.Geometry.Dto;
using Jalvavel.Cad.Services.Geometry;

namespace Jalvavel.Cad.Application.Geometry.Endpoints.TransformPoint3DByMatrix;

public class TransformPoint3DByMatrixHandler : IQueryHandler<TransformPoint3DByMatrixQueryDto, TransformPoint3DByMatrixResponseDto>
{
    private readonly ILogger<TransformPoint3DByMatrixHandler> logger;
    private readonly IMapper mapper;
    private readonly ITransformationService transformationService;

    public TransformPoint3DByMatrixHandler(
        ILogger<TransformPoint3DByMatrixHandler> logger,
        IMapper mapper,
        ITransformationService transformationService)
    {
        // Each dependency is checked here so that a null one fails at construction rather than
        // partway through a query.
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this.mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        this.transformationService = transformationService ?? throw new ArgumentNullException(nameof(transformationService));
    }

    public async Task<Result<TransformPoint3DByMatrixResponseDto>> Handle(TransformPoint3DByMatrixQueryDto query, CancellationToken cancellationToken)
    {
        logger.LogDebug("Handling TransformPoint3DByMatrixQuery.");

        if (cancellationToken.IsCancellationRequested)
        {
            logger.LogWarning("TransformPoint3DByMatrixQuery was cancelled before processing.");
            // Awaiting Task.FromCanceled throws OperationCanceledException, so cancellation
            // reaches the caller as an exception, not as a failed Result.
            return await Task.FromCanceled<TransformPoint3DByMatrixResponseDto>(cancellationToken);
        }

        var pointResult = await transformationService.TransformPoint3D(
            mapper.Map<Jalvavel.Cad.Geometry.Point3D>(query.Point3D),
            mapper.Map<Jalvavel.Cad.Geometry.Array.Matrix>(query.Matrix),
            cancellationToken);

        if (pointResult.IsFailure)
        {
            logger.LogError("TransformPoint3DByMatrixQuery failed: {Error}", pointResult.Error.Message);
            // The service's error object is passed through unchanged, so the caller sees the
            // service's own failure.
            return await Task.FromResult(Result.Failure<TransformPoint3DByMatrixResponseDto>(pointResult.Error));
        }

        return await Task.FromResult(Result.Success(new TransformPoint3DByMatrixResponseDto(mapper.Map<Point3DDto>(pointResult.Value))));
    }
}
