using QuavoRio.Api.Geometry3d;
using System.Collections;
using System;

namespace QuavoRio.Api.Model.UI
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TView
    {
        public virtual bool Delete() => throw new NotSupportedException("TView.Delete: the version's wrapper does this");
        public virtual IClipPlaneCollection GetClipPlanes() => throw new NotSupportedException("TView.GetClipPlanes: the version's wrapper does this");
        public virtual bool Insert() => throw new NotSupportedException("TView.Insert: the version's wrapper does this");
        public virtual bool IsPerspectiveViewProjection() => throw new NotSupportedException("TView.IsPerspectiveViewProjection: the version's wrapper does this");
        public virtual bool IsVisible() => throw new NotSupportedException("TView.IsVisible: the version's wrapper does this");
        public virtual bool Modify() => throw new NotSupportedException("TView.Modify: the version's wrapper does this");
        public virtual bool Select() => throw new NotSupportedException("TView.Select: the version's wrapper does this");
        public virtual TView.ViewProjectionType ViewProjection => throw new NotSupportedException("TView.ViewProjection: the version's wrapper does this");
        public virtual TView.ViewRenderingType ViewRendering => throw new NotSupportedException("TView.ViewRendering: the version's wrapper does this");
    }
}
