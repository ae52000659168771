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
    public partial class TTransformationPlane
    {
        public virtual IMatrix TransformationMatrixToGlobal => throw new NotSupportedException("TTransformationPlane.TransformationMatrixToGlobal: the version's wrapper does this");
        public virtual IMatrix TransformationMatrixToLocal => throw new NotSupportedException("TTransformationPlane.TransformationMatrixToLocal: the version's wrapper does this");
    }
}
