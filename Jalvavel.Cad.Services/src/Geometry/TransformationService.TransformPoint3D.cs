/*
 * Transforms a 3D point by a matrix after tracing both inputs, then returns the point wrapped in a
 * success result. Cancellation is checked once, before any work is done.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Array;

namespace Jalvavel.Cad.Services.Geometry;


/// <summary>
/// Implementation of <see cref="ITransformationService"/>.
/// </summary>
/// <param name="logger">An implementation of the <see cref="ILogger" /> interface.</param>
public class TransformationService(ILogger<TransformationService> logger) : ITransformationService
{
    /// <summary>
    /// A null logger throws at construction.
    /// </summary>
    private readonly ILogger<TransformationService> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    /// <inheritdoc/>
    public async Task<Result<Point3D>> TransformPoint3D(Point3D point, Matrix matrix, CancellationToken cancellationToken = default)
    {
        this._logger.LogTrace(@"Method called with the parameters:");
        this._logger.LogTrace($"point: {point}");
        this._logger.LogTrace($"matrix: {matrix}");
        if (cancellationToken.IsCancellationRequested)
        {
            this._logger.LogWarning(@"Cancellation requested, exiting the method.");
            // Awaiting the canceled task throws an OperationCanceledException, so callers get an
            // exception rather than a failed Result.
            return await Task.FromCanceled<Result<Point3D>>(cancellationToken);
        }
        else
        {
            // Runs synchronously with no further cancellation check; the point that TransformBy
            // was called on is the one returned.
            point.TransformBy(matrix);
            this._logger.LogTrace($"Method exit with the transformed point: {point}");
            return await Task.FromResult(Result.Success(point));
        }
    }
}
