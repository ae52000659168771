/*
 * Forwards enumeration to a native solid EdgeEnumerator held in obj. Current yields the native
 * item unwrapped, or null when obj is null, while MoveNext and Reset call straight through and so
 * need obj to be set.
 */
namespace QuavoRio.V2022.Solid
{
    [System.Serializable]
    public class TEdgeEnumerator : QuavoRio.Api.Solid.TEdgeEnumerator
    {
        public override object Current
        {
            get
            {
                if (obj == null)
                {
                    return null;
                }
                return ((global::Tekla.Structures.Solid.EdgeEnumerator)obj).Current;
            }
        }
        public TEdgeEnumerator(object obj) : base(obj)
        {
        }

        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Solid.EdgeEnumerator)obj).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Solid.EdgeEnumerator)obj).Reset();
        }
    }
}
