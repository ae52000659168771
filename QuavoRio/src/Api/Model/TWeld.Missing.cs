using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TWeld
    {
        public virtual bool GetLogicalWeld(ref ILogicalWeld LogicalWeld) => throw new NotSupportedException("TWeld.GetLogicalWeld: the version's wrapper does this");
    }
}
