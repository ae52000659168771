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
    public partial class TEdge
    {
        public virtual IPoint EndPoint => throw new NotSupportedException("TEdge.EndPoint: the version's wrapper does this");
        public virtual IPoint StartPoint => throw new NotSupportedException("TEdge.StartPoint: the version's wrapper does this");
        public virtual TEdge.EdgeTypeEnum Type => throw new NotSupportedException("TEdge.Type: the version's wrapper does this");
        public virtual object Clone() => MemberwiseClone();
    }
}
