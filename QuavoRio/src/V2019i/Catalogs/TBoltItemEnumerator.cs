/*
 * Forwards enumeration over catalog bolt items to a wrapped Tekla BoltItemEnumerator; Current
 * yields the Tekla item itself, not a TBoltItem wrapper.
 */
using System;
using QuavoRio.Api.Catalogs;
using Tekla.Structures.Catalogs;

namespace QuavoRio.V2019i.Catalogs;

[Serializable]
public class TBoltItemEnumerator : QuavoRio.Api.Catalogs.TBoltItemEnumerator
{
	public override object Current
	{
		get
		{
			if (obj == null)
			{
				return null;
			}
			return ((BoltItemEnumerator)obj).Current;
		}
	}

	public TBoltItemEnumerator(object obj)
		: base(obj)
	{
	}

	public override bool MoveNext()
	{
		// Unlike Current, this casts obj without a null check, so an enumerator must be wrapped.
		return ((BoltItemEnumerator)obj).MoveNext();
	}

	public override void Reset()
	{
		((BoltItemEnumerator)obj).Reset();
	}

	public override int GetSize()
	{
		return ((BoltItemEnumerator)obj).GetSize();
	}
}
