/*
 * Forwards enumeration over a Tekla EdgeEnumerator. Current yields the raw Tekla object rather
 * than a TEdge, and it is null when nothing is wrapped.
 */
using System;
using Tekla.Structures.Solid;

namespace QuavoRio.V2025.Solid
{
	[Serializable]
	public class TEdgeEnumerator : Api.Solid.TEdgeEnumerator
	{
		public override object Current
		{
			get
			{
				if (obj != null)
				{
					return ((EdgeEnumerator)obj).Current;
				}
				return null;
			}
		}

		public TEdgeEnumerator(object obj)
			: base(obj)
		{
		}

		public override bool MoveNext()
		{
			return ((EdgeEnumerator)obj).MoveNext();
		}

		public override void Reset()
		{
			((EdgeEnumerator)obj).Reset();
		}
	}
}
