/*
 * Wraps a Tekla solid face: Normal comes back as a TVector, or null when nothing is wrapped, and
 * GetLoopEnumerator returns the face's loops inside a TLoopEnumerator.
 */
using System;

namespace QuavoRio.V2019.Solid
{
	[Serializable]
	public class TFace : Api.Solid.TFace
	{
		public override Api.Geometry3d.IVector Normal
		{
			get
			{
				if (obj == null) { return null; }
				return new Geometry3d.TVector(((global::Tekla.Structures.Solid.Face)obj).Normal);
			}
		}

		public TFace(object obj)
			: base(obj)
		{
		}

		#region Methods
		public override Api.Solid.ILoopEnumerator GetLoopEnumerator()
		{
			return new TLoopEnumerator(((global::Tekla.Structures.Solid.Face)obj).GetLoopEnumerator());
		}
		#endregion
	}
}
