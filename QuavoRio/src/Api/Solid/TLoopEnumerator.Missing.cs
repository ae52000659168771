using System;
using System.Collections;

namespace QuavoRio.Api.Solid
{
    /// <summary>
    /// Written piece (no file holds it): the base of the versions' loop enumerators, which walk
    /// the native enumerator they wrap.
    /// </summary>
    [Serializable]
    public abstract class TLoopEnumerator : ILoopEnumerator
    {
        protected object obj;

        public object Obj => obj;

        public TLoopEnumerator(object obj) => this.obj = obj;

        public abstract object Current { get; }

        public abstract bool MoveNext();

        public abstract void Reset();
    }
}
