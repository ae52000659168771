/*
 * Forwards enumeration over native Tekla model views to the wrapped ModelViewEnumerator, with
 * Count and Current guarded against a missing native object.
 */
namespace QuavoRio.V2019.Model.UI
{
    using System;

    [Serializable]
    public class TModelViewEnumerator : QuavoRio.Api.Model.UI.TModelViewEnumerator
    {
        public override int Count
        {
            get
            {
                if (base.obj == null)
                {
                    return 0;
                }
                return ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)base.obj).Count;
            }
        }

        public override object Current
        {
            get
            {
                if (base.obj == null)
                {
                    return null;
                }
                // Returns the native item as is, not wrapped in TView, so callers receive native
                // objects.
                return ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)base.obj).Current;
            }
        }

        public TModelViewEnumerator(object obj) : base(obj)
        {
        }

        /// <summary>
        /// MoveNext and Reset need a wrapped enumerator; the position and the reset behavior are
        /// those of the native enumerator.
        /// </summary>
        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)base.obj).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Model.UI.ModelViewEnumerator)base.obj).Reset();
        }
    }
}
