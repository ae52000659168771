namespace Jalvavel.Cad.Services.Geometry;

using GarteVia.Core.Messaging;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Array;

/// <summary>
/// Represents a service that provides transformation operations.
/// </summary>
public interface ITransformationService
{
    /// <summary>
    /// Transforms a 3D point using the specified transformation matrix.
    /// </summary>
    /// <param name="point">The 3D point to transform.</param>
    /// <param name="matrix">The transformation matrix to apply.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The transformed 3D point.</returns>
    Task<Result<Point3D>> TransformPoint3D(Point3D point, Matrix matrix, CancellationToken cancellationToken = default);
}
