/*
 * Exposes read-only weld geometry as an untyped ArrayList of polygons and a seam position.
 */
using System.Collections;
using QuavoRio.Api.Model;

namespace QuavoRio.Api.Model.Welding;

/// <summary>
/// Wrapper over Tekla.Structures.Model.WeldGeometry
/// </summary>
public interface IWeldGeometry : ITekla
{
    ArrayList Polygons { get; }

    TWeldGeometry.WeldSeamPositionEnum Position { get; }
}
