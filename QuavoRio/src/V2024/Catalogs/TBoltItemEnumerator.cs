/*
 * Forwards MoveNext, Reset, GetSize and Current to a wrapped catalog BoltItemEnumerator, which the
 * constructor argument must be, or every member fails on the cast.
 */
using System;
using global::Tekla.Structures.Catalogs;

namespace QuavoRio.V2024.Catalogs
{
    [Serializable]
    public class TBoltItemEnumerator : Api.Catalogs.TBoltItemEnumerator
    {
        /// <summary>
        /// Yields the catalog item itself, not a TBoltItem wrapper.
        /// </summary>
        public override object Current => (obj != null) ? ((BoltItemEnumerator)obj).Current : null;

        public TBoltItemEnumerator(object obj)
            : base(obj)
        {
        }

        public override bool MoveNext() => ((BoltItemEnumerator)this.obj).MoveNext();

        public override void Reset() => ((BoltItemEnumerator)this.obj).Reset();

        public override int GetSize() => ((BoltItemEnumerator)this.obj).GetSize();
    }
}
