/*
 * Wraps a Tekla solid Loop and gives its vertices through a TVertexEnumerator built around Tekla's
 * own enumerator.
 */
using System;

namespace QuavoRio.V2025.Solid
{
	[Serializable]
	public class TLoop : Api.Solid.TLoop
	{
		public TLoop(object obj)
			: base(obj)
		{
		}

		public override Api.Solid.IVertexEnumerator GetVertexEnumerator()
		{
			TVertexEnumerator rVal = new TVertexEnumerator(((global::Tekla.Structures.Solid.Loop)obj).GetVertexEnumerator());
			return rVal;
		}
	}
}
