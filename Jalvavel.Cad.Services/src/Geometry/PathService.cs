/*
 * Polygonizes a curve path to a given chordal error and precision, logging the path before and
 * after at trace level, then returns the path in a successful result. A token already cancelled
 * stops the call before the path is touched.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using Jalvavel.Cad.Geometry.Curves;

namespace Jalvavel.Cad.Services.Geometry;

public class PathService : IPathService
{
   private readonly ILogger<PathService> _logger;

   public PathService(
      ILogger<PathService> logger)
   {
      _logger = logger ??
         throw new ArgumentNullException(nameof(logger));
   }

   public async Task<Result<Jalvavel.Cad.Geometry.Curves.Path>> PolygonizePath(
      Jalvavel.Cad.Geometry.Curves.Path path,
      double chordalError,
      double precision,
      CancellationToken cancellationToken = new())
   {
      _logger.LogTrace("Polygonize");

      _logger.LogTrace($"Path pre polygonization: {path}");

      _logger.LogTrace($"Chordal Error: {chordalError}");

      _logger.LogTrace($"Precision: {precision}");

      // Awaiting a cancelled task throws, so callers get an OperationCanceledException rather than
      // a failed Result.
      if (cancellationToken.IsCancellationRequested)
      {
         _logger.LogWarning("Polygonize cancelled");
         return await Task.FromCanceled<Jalvavel.Cad.Geometry.Curves.Path>(cancellationToken);
      }

      // Any return value is ignored; the result wraps the argument path itself.
      path.Polygonize(chordalError, precision);
      _logger.LogTrace($"Path post polygonization: {path}");

      return await Task.FromResult(
         Result.Success(path));
   }
}
