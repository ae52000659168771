/*
 * Forwards enumeration over catalog material items to the Tekla MaterialItemEnumerator that
 * TCatalogHandler.GetMaterialItems wraps. Current reads null when nothing is wrapped. MoveNext,
 * Reset and GetSize cast obj unguarded, so they need a wrapped enumerator.
 */
using System;
using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2020.Catalogs
{
	[Serializable]
	public class TMaterialItemEnumerator : QuavoRio.Api.Catalogs.TMaterialItemEnumerator
	{
		public override object Current
		{
			get
			{
				if (obj != null)
				{
					// The item comes back as a raw Tekla object; TMaterialItem(object) can wrap it
					// for API use.
					return ((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)obj).Current;
				}
				return null;
			}
		}

		public TMaterialItemEnumerator(object obj)
			: base(obj)
		{
		}

		public override bool MoveNext()
		{
			return ((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)obj).MoveNext();
		}

		public override void Reset()
		{
			((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)this.obj).Reset();
		}

		public override int GetSize()
		{
			return ((global::Tekla.Structures.Catalogs.MaterialItemEnumerator)this.obj).GetSize();
		}
	}
}
