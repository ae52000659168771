using System.Collections;
using System;

namespace QuavoRio.Api
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TIdentifier
    {
        public virtual bool Equals(TIdentifier OtherIdentifier) => throw new NotSupportedException("TIdentifier.Equals: the version's wrapper does this");
        public virtual bool IsValid() => throw new NotSupportedException("TIdentifier.IsValid: the version's wrapper does this");
    }
}
