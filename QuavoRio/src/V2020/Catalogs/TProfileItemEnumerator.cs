/*
 * Forwards enumeration over catalog profile items to the Tekla ProfileItemEnumerator that
 * TCatalogHandler's three profile queries wrap. Current and SelectInstances fall back to null and
 * false while obj is null, and setting SelectInstances then does nothing. MoveNext, Reset and
 * GetSize cast obj unguarded, so they need a wrapped enumerator.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2020.Catalogs
{
	[Serializable]
	public class TProfileItemEnumerator : QuavoRio.Api.Catalogs.TProfileItemEnumerator
	{
		public override object Current
		{
			get
			{
				if (obj != null)
				{
					// The item comes back as a raw Tekla object, not wrapped in a TProfileItem
					// subclass.
					return ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)obj).Current;
				}
				return null;
			}
		}

		public override bool SelectInstances
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)obj).SelectInstances;
				}
				// False here means nothing is wrapped, which a caller can't tell apart from a
				// wrapped enumerator reporting false.
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)obj).SelectInstances = value;
				}
			}
		}

		public TProfileItemEnumerator(object obj)
			: base(obj)
		{
		}

		public override bool MoveNext()
		{
			return ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)obj).MoveNext();
		}

		public override void Reset()
		{
			((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)obj).Reset();
		}

		public override int GetSize()
		{
			return ((global::Tekla.Structures.Catalogs.ProfileItemEnumerator)this.obj).GetSize();
		}
	}
}
