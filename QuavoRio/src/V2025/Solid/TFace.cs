/*
 * Wraps a Tekla solid Face. Each read of its normal returns a new TVector, and its loops come
 * through a TLoopEnumerator that wraps Tekla's loop enumerator.
 */
using System;
using QuavoRio.V2025.Geometry3d;

namespace QuavoRio.V2025.Solid
{
	[Serializable]
	public class TFace : Api.Solid.TFace
	{
		public override Api.Geometry3d.IVector Normal
		{
			get
			{
				if (obj != null)
				{
					return new TVector(((global::Tekla.Structures.Solid.Face)obj).Normal);
				}
				return null;
			}
		}

		public TFace(object obj)
			: base(obj)
		{
		}

		public override Api.Solid.ILoopEnumerator GetLoopEnumerator()
		{
			TLoopEnumerator TLoopEnumerator = new TLoopEnumerator(((global::Tekla.Structures.Solid.Face)obj).GetLoopEnumerator());
			return TLoopEnumerator;
		}
	}
}
