/*
 * Forwards enumeration over catalog profile items to a wrapped Tekla ProfileItemEnumerator.
 * Current yields the Tekla item, not a profile wrapper.
 */
using System;
using QuavoRio.Api.Catalogs;
using Tekla.Structures.Catalogs;

namespace QuavoRio.V2019i.Catalogs;

[Serializable]
public class TProfileItemEnumerator : QuavoRio.Api.Catalogs.TProfileItemEnumerator
{
	public override object Current
	{
		get
		{
			if (obj == null)
			{
				return null;
			}
			return ((ProfileItemEnumerator)obj).Current;
		}
	}

	public override bool SelectInstances
	{
		get
		{
			if (obj == null)
			{
				return false;
			}
			return ((ProfileItemEnumerator)obj).SelectInstances;
		}
		set
		{
			// Reads give false and writes are ignored when no enumerator is wrapped; otherwise the
			// flag goes straight to the Tekla enumerator.
			if (obj != null)
			{
				((ProfileItemEnumerator)obj).SelectInstances = value;
			}
		}
	}

	public TProfileItemEnumerator(object obj)
		: base(obj)
	{
	}

	public override bool MoveNext()
	{
		// Only the two properties check for a missing enumerator; this and the other methods need
		// one.
		return ((ProfileItemEnumerator)obj).MoveNext();
	}

	public override void Reset()
	{
		((ProfileItemEnumerator)obj).Reset();
	}

	public override int GetSize()
	{
		return ((ProfileItemEnumerator)obj).GetSize();
	}
}
