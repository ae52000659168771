using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TModelObjectEnumerator
    {
        public virtual object Current => throw new NotSupportedException("TModelObjectEnumerator.Current: the version's wrapper does this");
        public virtual bool MoveNext() => throw new NotSupportedException("TModelObjectEnumerator.MoveNext: the version's wrapper does this");
        public virtual void Reset() => throw new NotSupportedException("TModelObjectEnumerator.Reset: the version's wrapper does this");
        public virtual IEnumerator GetEnumerator() => throw new NotSupportedException("TModelObjectEnumerator.GetEnumerator: the version's wrapper does this");
        public virtual int GetSize() => throw new NotSupportedException("TModelObjectEnumerator.GetSize: the version's wrapper does this");
    }
}
