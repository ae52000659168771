// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model.UI
{

    /// <summary>A model view: its settings are held; the stand-in draws nothing.</summary>
    public class View
    {
        public enum DisplayOrientationType { DISPLAY_VIEW_PLANE = 0, DISPLAY_3D = 1 }
        public enum ViewProjectionType { ORTHOGONAL_PROJECTION = 0, PERSPECTIVE_PROJECTION = 1 }
        public enum ViewRenderingType { WIREFRAME_VIEW = 0, RENDERED_VIEW = 1 }

        public Identifier Identifier { get; set; } = new Identifier();
        public string Name { get; set; } = string.Empty;
        public CoordinateSystem DisplayCoordinateSystem { get; set; } = new CoordinateSystem();
        public CoordinateSystem ViewCoordinateSystem { get; set; } = new CoordinateSystem();
        public DisplayOrientationType DisplayType { get; set; } = DisplayOrientationType.DISPLAY_3D;
        public double ViewDepthUp { get; set; }
        public double ViewDepthDown { get; set; }
        public string ViewFilter { get; set; } = string.Empty;
        public ViewProjectionType ViewProjection { get; internal set; }
        public ViewRenderingType ViewRendering { get; internal set; }
        internal bool Visible;
        internal readonly ClipPlaneCollection ClipPlanes = new ClipPlaneCollection();

        public bool Insert() { return ViewHandler.Insert(this); }
        public bool Modify() { return ViewHandler.Modify(this); }
        public bool Delete() { return ViewHandler.Delete(this); }
        public bool Select() { return ViewHandler.Select(this); }

        public bool IsVisible() { return Visible; }

        public bool IsPerspectiveViewProjection() { return ViewProjection == ViewProjectionType.PERSPECTIVE_PROJECTION; }

        public ClipPlaneCollection GetClipPlanes() { return ClipPlanes; }
    }
}
