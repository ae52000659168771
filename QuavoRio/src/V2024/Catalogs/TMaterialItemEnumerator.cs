/*
 * Forwards MoveNext, Reset, GetSize and Current to a wrapped catalog MaterialItemEnumerator, which
 * the constructor argument must be.
 */
using System;
using global::Tekla.Structures.Catalogs;

namespace QuavoRio.V2024.Catalogs
{
    [Serializable]
    public class TMaterialItemEnumerator : Api.Catalogs.TMaterialItemEnumerator
    {
        /// <summary>
        /// Returns the catalog's item object unwrapped, or null when nothing is wrapped.
        /// </summary>
        public override object Current => (obj != null) ? ((MaterialItemEnumerator)obj).Current : null;

        public TMaterialItemEnumerator(object obj)
            : base(obj)
        {
        }

        public override bool MoveNext() => ((MaterialItemEnumerator)this.obj).MoveNext();

        public override void Reset() => ((MaterialItemEnumerator)this.obj).Reset();

        public override int GetSize() => ((MaterialItemEnumerator)this.obj).GetSize();
    }
}
