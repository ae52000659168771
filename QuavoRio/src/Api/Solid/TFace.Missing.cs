using QuavoRio.Api.Geometry3d;
using System.Collections;
using System;

namespace QuavoRio.Api.Solid
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TFace
    {
        public virtual ILoopEnumerator GetLoopEnumerator() => throw new NotSupportedException("TFace.GetLoopEnumerator: the version's wrapper does this");
        public virtual IVector Normal => throw new NotSupportedException("TFace.Normal: the version's wrapper does this");
    }
}
