/*
 * Forwards MoveNext, Reset and Current to a Tekla VertexEnumerator. Current is returned as Tekla
 * gives it, without wrapping, and is null when no enumerator is wrapped.
 */
using System;

namespace QuavoRio.V2025.Solid
{
	[Serializable]
	public class TVertexEnumerator : Api.Solid.TVertexEnumerator
	{
		public override object Current
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Solid.VertexEnumerator)obj).Current;
				}
				return null;
			}
		}

		public TVertexEnumerator(object obj)
			: base(obj)
		{
		}

		public override bool MoveNext()
		{
			return ((global::Tekla.Structures.Solid.VertexEnumerator)obj).MoveNext();
		}

		public override void Reset()
		{
			((global::Tekla.Structures.Solid.VertexEnumerator)obj).Reset();
		}
	}
}
