using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TPhaseCollection
    {
        public virtual void CopyTo(Array array, int index) => throw new NotSupportedException("TPhaseCollection.CopyTo: the version's wrapper does this");
        public virtual int Count => throw new NotSupportedException("TPhaseCollection.Count: the version's wrapper does this");
        public virtual bool IsSynchronized => throw new NotSupportedException("TPhaseCollection.IsSynchronized: the version's wrapper does this");
        public virtual object SyncRoot => throw new NotSupportedException("TPhaseCollection.SyncRoot: the version's wrapper does this");
        public virtual System.Collections.IEnumerator GetEnumerator() => throw new NotSupportedException("TPhaseCollection.GetEnumerator: the version's wrapper does this");
    }
}
