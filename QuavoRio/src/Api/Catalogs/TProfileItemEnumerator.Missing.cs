using System.Collections.Generic;
using System.Collections;
using System;

namespace QuavoRio.Api.Catalogs
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TProfileItemEnumerator
    {
        public virtual object Current => throw new NotSupportedException("TProfileItemEnumerator.Current: the version's wrapper does this");
        public virtual bool MoveNext() => throw new NotSupportedException("TProfileItemEnumerator.MoveNext: the version's wrapper does this");
        public virtual void Reset() => throw new NotSupportedException("TProfileItemEnumerator.Reset: the version's wrapper does this");
        public virtual int GetSize() => throw new NotSupportedException("TProfileItemEnumerator.GetSize: the version's wrapper does this");
    }
}
