/*
 * Forwards enumeration of a Tekla Structures solid LoopEnumerator, returning its items without
 * wrapping them.
 */
using System;

namespace QuavoRio.V2019.Solid
{
	[Serializable()]
	public class TLoopEnumerator : QuavoRio.Api.Solid.TLoopEnumerator
	{
		/// <summary>
		/// Yields null when nothing is wrapped.
		/// </summary>
		public override object Current => obj == null ? null : ((global::Tekla.Structures.Solid.LoopEnumerator) obj).Current;

		public TLoopEnumerator(object obj) : base(obj)
		{
		}

		public override bool MoveNext()
		{
			return ((global::Tekla.Structures.Solid.LoopEnumerator) obj).MoveNext();
		}

		public override void Reset()
		{
			((global::Tekla.Structures.Solid.LoopEnumerator) obj).Reset();
		}
	}
}
