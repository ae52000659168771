using System;
using System.Collections;

namespace QuavoRio.Api.Solid
{
    /// <summary>
    /// Written piece (no file holds it): the base of the versions' vertex enumerators, which walk
    /// the native enumerator they wrap.
    /// </summary>
    [Serializable]
    public abstract class TVertexEnumerator : IVertexEnumerator
    {
        protected object obj;

        public object Obj => obj;

        public TVertexEnumerator(object obj) => this.obj = obj;

        public abstract object Current { get; }

        public abstract bool MoveNext();

        public abstract void Reset();
    }
}
