using System.Collections;
using System;

namespace QuavoRio.Api.Model.UI
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TModelViewEnumerator
    {
        public virtual object Current => throw new NotSupportedException("TModelViewEnumerator.Current: the version's wrapper does this");
        public virtual bool MoveNext() => throw new NotSupportedException("TModelViewEnumerator.MoveNext: the version's wrapper does this");
        public virtual void Reset() => throw new NotSupportedException("TModelViewEnumerator.Reset: the version's wrapper does this");
        public virtual int Count => throw new NotSupportedException("TModelViewEnumerator.Count: the version's wrapper does this");
    }
}
