using System.Collections;
using System;

namespace QuavoRio.Api.Geometry3d
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TMatrix
    {
        public virtual IMatrix GetTranspose() => throw new NotSupportedException("TMatrix.GetTranspose: the version's wrapper does this");
        public virtual IPoint Transform(IPoint p) => throw new NotSupportedException("TMatrix.Transform: the version's wrapper does this");
        public virtual void Transpose() => throw new NotSupportedException("TMatrix.Transpose: the version's wrapper does this");
        public virtual double this[int row, int column] { get => throw new NotSupportedException("TMatrix.this[]: the version's wrapper does this"); set => throw new NotSupportedException("TMatrix.this[]: the version's wrapper does this"); }
    }
}
