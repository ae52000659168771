using System;
using System.Collections;

namespace QuavoRio.Api.Solid
{
    /// <summary>
    /// Written piece (no file holds it): the base of the versions' face enumerators, which walk
    /// the native enumerator they wrap.
    /// </summary>
    [Serializable]
    public abstract class TFaceEnumerator : IFaceEnumerator
    {
        protected object obj;

        public object Obj => obj;

        public TFaceEnumerator(object obj) => this.obj = obj;

        public abstract object Current { get; }

        public abstract bool MoveNext();

        public abstract void Reset();
    }
}
