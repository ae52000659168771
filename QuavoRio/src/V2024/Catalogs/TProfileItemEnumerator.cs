/*
 * Forwards enumeration to a wrapped catalog ProfileItemEnumerator. TCatalogHandler uses it for
 * library, ordinary and parametric profile lists alike.
 */
using System;
using global::Tekla.Structures.Catalogs;

namespace QuavoRio.V2024.Catalogs
{
    [Serializable]
    public class TProfileItemEnumerator : Api.Catalogs.TProfileItemEnumerator
    {
        /// <summary>
        /// Current is the catalog item, unwrapped.
        /// </summary>
        public override object Current => (obj != null) ? ((ProfileItemEnumerator)obj).Current : null;

        /// <summary>
        /// Reads false and ignores writes when nothing is wrapped. Otherwise it passes the flag
        /// straight to the catalog enumerator.
        /// </summary>
        public override bool SelectInstances {
            get => (obj != null) ? ((ProfileItemEnumerator)obj).SelectInstances : false;
            set { if (obj != null) ((ProfileItemEnumerator)obj).SelectInstances = value; }
        }

        public TProfileItemEnumerator(object obj)
            : base(obj)
        {
        }

        public override bool MoveNext() => ((ProfileItemEnumerator)this.obj).MoveNext();

        public override void Reset() => ((ProfileItemEnumerator)this.obj).Reset();

        public override int GetSize() => ((ProfileItemEnumerator)this.obj).GetSize();
    }
}
