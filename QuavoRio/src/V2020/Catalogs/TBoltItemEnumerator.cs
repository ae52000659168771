/*
 * Forwards enumeration over catalog bolt items to the Tekla BoltItemEnumerator that
 * TCatalogHandler.GetBoltItems wraps. Current reads null when nothing is wrapped. MoveNext, Reset
 * and GetSize cast obj without a null guard, so they need a wrapped enumerator.
 */
using System;
using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2020.Catalogs
{
	[Serializable]
	public class TBoltItemEnumerator : QuavoRio.Api.Catalogs.TBoltItemEnumerator
	{
		public override object Current
		{
			get
			{
				if (obj != null)
				{
					// The Tekla item is returned as it is, not wrapped in a TBoltItem; a caller
					// wanting the API type can pass it to TBoltItem(object).
					return ((global::Tekla.Structures.Catalogs.BoltItemEnumerator)obj).Current;
				}
				return null;
			}
		}

		public TBoltItemEnumerator(object obj)
			: base(obj)
		{
		}

		public override bool MoveNext()
		{
			return ((global::Tekla.Structures.Catalogs.BoltItemEnumerator)obj).MoveNext();
		}

		public override void Reset()
		{
			((global::Tekla.Structures.Catalogs.BoltItemEnumerator)obj).Reset();
		}

		public override int GetSize()
		{
			return ((global::Tekla.Structures.Catalogs.BoltItemEnumerator)this.obj).GetSize();
		}
	}
}
