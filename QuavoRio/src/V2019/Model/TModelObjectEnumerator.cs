/*
 * Wraps a Tekla ModelObjectEnumerator so that TModel and TModelObject can return QuavoRio
 * enumerators. Current, MoveNext, Reset, GetEnumerator and GetSize all forward to Tekla. Current
 * hands back the Tekla object itself, not a V2019 wrapper, so callers wrap items as needed.
 */
using System;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class TModelObjectEnumerator : Api.Model.TModelObjectEnumerator
    {
        public override object Current
        {
            get
            {
                if (obj == null) return null;
                // Returns Tekla's current item unwrapped; the result is null when nothing is
                // wrapped here.
                return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).Current;
            }
        }
        public override bool SelectInstances
        {
            get
            {
                if (obj == null) return false;
                // Reports false when nothing is wrapped; writes are ignored in that case.
                return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).SelectInstances;
            }
            set { if (obj != null)((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).SelectInstances = value; }
        }

        public TModelObjectEnumerator(object obj) : base(obj) {}

        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).MoveNext();
        }
        public override void Reset()
        {
            ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).Reset();
        }
        public override System.Collections.IEnumerator GetEnumerator()
        {
            // Returns Tekla's own enumerator, so a foreach over this wrapper walks the Tekla one
            // and yields Tekla objects.
            return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).GetEnumerator();
        }
        public override int GetSize()
        {
            // The size comes straight from the Tekla enumerator.
            return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).GetSize();
        }
    }
}
