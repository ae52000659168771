/*
 * Describes a surface treatment on a father part by start and end points and a contour polygon. It
 * adds position, thickness, material, class, a flag for being cut by the father's booleans, and
 * read-only colour and type.
 */
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model;

public interface ISurfaceTreatment : IModelObject
{
    string Class { get; set; }

    TSurfaceTreatment.SurfaceColorEnum Color { get; }

    bool CutByFatherBooleans { get; set; }

    IPoint EndPoint { get; set; }

    IPart Father { get; set; }

    IMaterial Material { get; set; }

    string Name { get; set; }

    IContour Polygon { get; set; }

    IPosition Position { get; set; }

    IPoint StartPoint { get; set; }

    double Thickness { get; set; }

    TSurfaceTreatment.SurfaceTypeEnum Type { get; }

    string TypeName { get; set; }
}
