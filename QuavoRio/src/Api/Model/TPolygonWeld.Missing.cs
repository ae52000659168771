using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TPolygonWeld
    {
        public virtual bool GetLogicalWeld(ref ILogicalWeld LogicalWeld) => throw new NotSupportedException("TPolygonWeld.GetLogicalWeld: the version's wrapper does this");
    }
}
