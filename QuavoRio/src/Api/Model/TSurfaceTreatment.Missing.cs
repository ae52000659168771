using QuavoRio.Api.Geometry3d;
using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TSurfaceTreatment
    {
        public virtual TSurfaceTreatment.SurfaceColorEnum Color => throw new NotSupportedException("TSurfaceTreatment.Color: the version's wrapper does this");
        public virtual TSurfaceTreatment.SurfaceTypeEnum Type => throw new NotSupportedException("TSurfaceTreatment.Type: the version's wrapper does this");
    }
}
