namespace Jalvavel.Cad.Services.Geometry;

using GarteVia.Core.Messaging;
using Jalvavel.Cad.Geometry.Curves;

/// <summary>
/// Service for working with paths.
/// </summary>
public interface IPathService
{
    /// <summary>
    /// Polygonizes a path.
    /// </summary>
    /// <param name="path">The path to polygonize.</param>
    /// <param name="chordalError">The maximum chordal error.</param>
    /// <param name="precision">The precision to check if a curve is linear.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The polygonized path. Failed result if the path could not be polygonized for various reasons.</returns>
    Task<Result<Path>> PolygonizePath(Path path, double chordalError, double precision = 1e-06, CancellationToken cancellationToken = default);
}
