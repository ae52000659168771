/*
 * Forwards enumeration over catalog material items to a wrapped Tekla MaterialItemEnumerator;
 * Current yields the Tekla item, not a TMaterialItem.
 */
using System;
using QuavoRio.Api.Catalogs;
using Tekla.Structures.Catalogs;

namespace QuavoRio.V2019i.Catalogs;

[Serializable]
public class TMaterialItemEnumerator : QuavoRio.Api.Catalogs.TMaterialItemEnumerator
{
	public override object Current
	{
		get
		{
			if (obj == null)
			{
				return null;
			}
			return ((MaterialItemEnumerator)obj).Current;
		}
	}

	public TMaterialItemEnumerator(object obj)
		: base(obj)
	{
	}

	public override bool MoveNext()
	{
		// Only Current checks for a missing enumerator; this and the other methods need one.
		return ((MaterialItemEnumerator)obj).MoveNext();
	}

	public override void Reset()
	{
		((MaterialItemEnumerator)obj).Reset();
	}

	public override int GetSize()
	{
		return ((MaterialItemEnumerator)obj).GetSize();
	}
}
