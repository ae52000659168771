/*
 * Inverts an XYZ transformation by inverting its matrix and building a new transformation from
 * that inverse. A failed inversion is logged and its error returned as a failed result. The work
 * runs synchronously and comes back as an already completed task.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using Jalvavel.Cad.Geometry.Transformation;

namespace Jalvavel.Cad.Services.Geometry;

public sealed class TransformationService : ITransformationService
{
   private readonly ILogger<TransformationService> _logger;

   /// <summary>
    /// Constructor.
    /// </summary>
   public TransformationService(
      ILogger<TransformationService> logger)
   {
      _logger = logger ??
         throw new ArgumentNullException(nameof(logger));
   }

   /// <inheritdoc />
   public Task<Result<XyzTransformation>> Invert(
      XyzTransformation transformation)
   {
      _logger.LogTrace("Invert");

      var inverse = transformation.TransformationMatrix.Inverse();
      // The inversion error is passed on unchanged, so callers see the matrix layer's error, not
      // one raised by this service.
      if (inverse.IsFailure)
      {
         _logger.LogError("Could not invert transformation.");
         return Task.FromResult(
            Result.Failure<XyzTransformation>(inverse.Error!));
      }
      var result = new XyzTransformation(inverse.Value!);

      _logger.LogTrace("Invert result: {Result}", result);

      return Task.FromResult(
         Result.Success(result));
   }
}
