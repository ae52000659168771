/*
 * Forwards enumeration of a Tekla Structures solid VertexEnumerator, returning its items without
 * wrapping them.
 */
using System;

namespace QuavoRio.V2019.Solid
{
	[Serializable()]
	public class TVertexEnumerator : QuavoRio.Api.Solid.TVertexEnumerator
	{
		/// <summary>
		/// Yields null when nothing is wrapped.
		/// </summary>
		public override object Current => obj == null ? null : ((global::Tekla.Structures.Solid.VertexEnumerator) obj).Current;

		public TVertexEnumerator(object obj) : base(obj)
		{
		}

		public override bool MoveNext()
		{
			return ((global::Tekla.Structures.Solid.VertexEnumerator) obj).MoveNext();
		}

		public override void Reset()
		{
			((global::Tekla.Structures.Solid.VertexEnumerator) obj).Reset();
		}
	}
}
