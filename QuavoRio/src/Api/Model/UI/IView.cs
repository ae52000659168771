/*
 * Describes a model view by display and view coordinate systems, up and down depths, a filter name
 * and a display orientation, with read-only projection and rendering types. It has bool Insert,
 * Select, Modify and Delete calls plus clip-plane, perspective and visibility queries.
 */
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model.UI;

public interface IView : ITekla
{
    ICoordinateSystem DisplayCoordinateSystem { get; set; }

    TView.DisplayOrientationType DisplayType { get; set; }

    IIdentifier Identifier { get; set; }

    string Name { get; set; }

    ICoordinateSystem ViewCoordinateSystem { get; set; }

    double ViewDepthDown { get; set; }

    double ViewDepthUp { get; set; }

    string ViewFilter { get; set; }

    TView.ViewProjectionType ViewProjection { get; }
    
    TView.ViewRenderingType ViewRendering { get; }

    bool Delete();

    IClipPlaneCollection GetClipPlanes();

    bool Insert();

    bool IsPerspectiveViewProjection();

    bool IsVisible();

    bool Modify();

    bool Select();
}
