/*
 * Forwards MoveNext, Reset and Current to a wrapped Tekla face enumerator; Current yields the raw
 * Tekla face, not a TFace, and is null when no enumerator is wrapped.
 */
using System;
using QuavoRio.V2019.Geometry3d;

namespace QuavoRio.V2019.Solid
{
	[Serializable]
	public class TFaceEnumerator : Api.Solid.TFaceEnumerator
	{

		public override object Current
		{
			get
			{
				if (obj == null) { return null; }
				return ((global::Tekla.Structures.Solid.FaceEnumerator)obj).Current;
			}
		}

		public TFaceEnumerator(object obj)
			: base(obj)
		{
		}
		
		#region Methods
		public override bool MoveNext()
		{
			return ((global::Tekla.Structures.Solid.FaceEnumerator)obj).MoveNext();
		}

		public override void Reset()
		{
			((global::Tekla.Structures.Solid.FaceEnumerator)obj).Reset();
		}
		#endregion
	}
}
