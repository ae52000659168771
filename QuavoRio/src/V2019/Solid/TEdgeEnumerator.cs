/*
 * Forwards enumeration to a wrapped Tekla edge enumerator; Current returns the raw Tekla item
 * rather than a TEdge, and only Current guards against a missing enumerator.
 */
using System;

namespace QuavoRio.V2019.Solid
{
	[Serializable]
	public class TEdgeEnumerator : Api.Solid.TEdgeEnumerator
	{

		public override object Current
		{
			get
			{
				if (obj == null) { return null; }
				return ((global::Tekla.Structures.Solid.EdgeEnumerator)obj).Current;
			}
		}

		public TEdgeEnumerator(object obj)
			: base(obj)
		{

		}	

		#region Methods
		public override bool MoveNext()
		{
			return ((global::Tekla.Structures.Solid.EdgeEnumerator)obj).MoveNext();
		}

		public override void Reset()
		{
			((global::Tekla.Structures.Solid.EdgeEnumerator)obj).Reset();
		}
		#endregion
	}
}
