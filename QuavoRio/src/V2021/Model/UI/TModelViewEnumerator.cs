/*
 * Wraps a Tekla ModelViewEnumerator. Count and Current fall back to 0 and null when nothing is
 * wrapped, while MoveNext and Reset act on the Tekla enumerator directly.
 */
using System;

namespace QuavoRio.V2021.Model.UI
{
    /// <summary>
    /// ModelViewEnumerator is used to iterate through a collection of views.
    /// </summary>
    [Serializable]
    public class TModelViewEnumerator : Api.Model.UI.TModelViewEnumerator
    {

        public override int Count
        {
            get
            {
                return obj is null ? 0 : ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)obj).Count;
            }
        }

        public override object Current
        {
            get
            {
                // Returns Tekla's current item unconverted, so callers receive a Tekla View rather
                // than a TView.
                return obj is null ? null : ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)obj).Current;
            }
        }

        public TModelViewEnumerator(object obj) : base(obj)
        {
        }

        public override bool MoveNext()
        {
            // Has no null check, so it throws on an empty wrapper.
            return ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)obj).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)obj).Reset();
        }
    }
}
