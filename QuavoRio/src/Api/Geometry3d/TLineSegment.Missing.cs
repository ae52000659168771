using System.Collections;
using System;

namespace QuavoRio.Api.Geometry3d
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TLineSegment
    {
        public virtual IVector GetDirectionVector() => throw new NotSupportedException("TLineSegment.GetDirectionVector: the version's wrapper does this");
        public virtual double Length() => throw new NotSupportedException("TLineSegment.Length: the version's wrapper does this");
    }
}
