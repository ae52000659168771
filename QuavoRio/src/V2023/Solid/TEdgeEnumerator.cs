/*
 * Forwards Current, MoveNext and Reset to a native EdgeEnumerator held in obj, so MoveNext must be
 * called before Current is read, as with any enumerator.
 */
using QuavoRio.Api;
using QuavoRio.Api.Solid;
using System;
using Tekla.Structures.Solid;

namespace QuavoRio.V2023.Solid
{
    [Serializable]
    public class TEdgeEnumerator : QuavoRio.Api.Solid.TEdgeEnumerator
    {
        #region Constructors

        public TEdgeEnumerator(object obj) : base(obj)
        {
        }

        #endregion

        #region Methods

        public override object Current
        {
            get
            {
                if (obj == null)
                {
                    return null;
                }
                else
                {
                    // The native item is returned as is, not wrapped in a TEdge.
                    return ((EdgeEnumerator)obj).Current;
                }
            }
        }

        /// <summary>
        /// Unlike Current, MoveNext and Reset cast obj without a null check.
        /// </summary>
        public override bool MoveNext()
        {
            return ((EdgeEnumerator)obj).MoveNext();
        }

        public override void Reset()
        {
            ((EdgeEnumerator)obj).Reset();
        }
        #endregion
    }
}
