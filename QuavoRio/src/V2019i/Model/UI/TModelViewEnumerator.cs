/*
 * Wraps a host Tekla.Structures ModelViewEnumerator, forwarding Count, Current, MoveNext and Reset
 * to it.
 */
namespace QuavoRio.V2019i.Model.UI
{
    using System;

    [Serializable]
    public class TModelViewEnumerator : QuavoRio.Api.Model.UI.TModelViewEnumerator
    {
        public override int Count
        {
            get
            {
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.UI.ModelViewEnumerator) this.obj).Count : 0);
            }
        }

        public override object Current
        {
            get
            {
                // Current yields the host View object itself, not a TView, and yields null when
                // there is no host enumerator.
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.UI.ModelViewEnumerator) this.obj).Current : null);
            }
        }

        public TModelViewEnumerator(object obj) : base(obj)
        {
        }

        public override bool MoveNext()
        {
            // Unlike Count and Current, MoveNext and Reset have no null check on obj.
            return ((global::Tekla.Structures.Model.UI.ModelViewEnumerator) this.obj).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Model.UI.ModelViewEnumerator) this.obj).Reset();
        }
    }
}
