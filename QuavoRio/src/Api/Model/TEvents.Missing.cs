using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TEvents
    {
        public virtual void Register() => throw new NotSupportedException("TEvents.Register: the version's wrapper does this");
        public virtual void Unregister() => throw new NotSupportedException("TEvents.Unregister: the version's wrapper does this");
    }
}
