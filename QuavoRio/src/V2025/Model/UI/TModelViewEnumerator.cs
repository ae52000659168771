/*
 * Walks a host ModelViewEnumerator for the Api layer, forwarding count, position and reset. With
 * no wrapped enumerator, Count is 0 and Current is null. MoveNext and Reset cast obj directly and
 * need one.
 */
using System;
using IEnumerator = System.Collections.IEnumerator;
using TS = Tekla.Structures.Model;

namespace QuavoRio.V2025.Model.UI
{
    [Serializable()]
    public class TModelViewEnumerator : Api.Model.UI.TModelViewEnumerator
    {
        #region constructors

        public TModelViewEnumerator(object obj) : base(obj)
        {

        }
        #endregion

        #region public methods

        #region gets the number of elements contained in the collection

        public override int Count
        {
            get
            {
                if (this.obj == null) return 0; return ((TS.UI.ModelViewEnumerator)this.obj).Count;
            }
        }

        #endregion

        #region gets the current element in the collection

        public override object Current
        {
            get
            {
                // Returns the host element as it is, without a TView wrapper; a caller can wrap it
                // with new TView(Current).
                if (this.obj == null) return null; return ((TS.UI.ModelViewEnumerator)this.obj).Current;
            }
        }

        #endregion

        #region advances the enumerator to the next element of the collection

        public override bool MoveNext()
        {
            // Under the IEnumerator contract this must return true before Current is read; false
            // means no views remain.
            return ((TS.UI.ModelViewEnumerator)this.obj).MoveNext();
        }

        #endregion

        #region sets the enumerator to its initial position (before the first element in the collection) 

        public override void Reset()
        {
            ((TS.UI.ModelViewEnumerator)this.obj).Reset();
        }
        #endregion
        #endregion
    }
}
