/*
 * Forwards enumeration over a Tekla LoopEnumerator. As with the other enumerators, call MoveNext
 * before reading Current, which returns the raw Tekla object.
 */
using System;
using Tekla.Structures.Solid;

namespace QuavoRio.V2025.Solid
{
	[Serializable]
	public class TLoopEnumerator : Api.Solid.TLoopEnumerator
	{
		public override object Current
		{
			get
			{
				if (obj != null)
				{
					return ((LoopEnumerator)obj).Current;
				}
				return null;
			}
		}

		public TLoopEnumerator(object obj)
			: base(obj)
		{
		}

		public override bool MoveNext()
		{
			return ((LoopEnumerator)obj).MoveNext();
		}

		public override void Reset()
		{
			((LoopEnumerator)obj).Reset();
		}
	}
}
