/*
 * Adds a settable contour to a part, a call that appends one contour point, and a read-only type.
 */
namespace QuavoRio.Api.Model;

/// <summary>
/// Wrapper over Tekla.Structures.Model.PolyBeam
/// </summary>
public interface IPolyBeam: IPart
{
    IContour Contour { get; set; } 

    TPolyBeam.PolyBeamTypeEnum Type { get; }

    bool AddContourPoint(IContourPoint ContourPoint);
}
