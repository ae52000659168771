using System.Collections;

namespace QuavoRio.Api.Model;

/// <summary>
/// Wrapper over Tekla.Structures.Model.Polygon. Defines the shape of a polygon weld.
/// </summary>
public interface IPolygon : ITekla
{
    /// <summary>
    /// Untyped list holding the polygon's vertices in order.
    /// </summary>
    ArrayList Points { get; set; }
}
