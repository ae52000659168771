/*
 * Steps through a Tekla FaceEnumerator by forwarding MoveNext and Reset. Current hands back the
 * raw Tekla item rather than a TFace, or null if no enumerator is wrapped.
 */
using System;

namespace QuavoRio.V2025.Solid
{
	[Serializable]
	public class TFaceEnumerator : Api.Solid.TFaceEnumerator
	{
		public override object Current
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Solid.FaceEnumerator)obj).Current;
				}
				return null;
			}
		}

		public TFaceEnumerator(object obj)
			: base(obj)
		{
		}

		public override bool MoveNext()
		{
			return ((global::Tekla.Structures.Solid.FaceEnumerator)obj).MoveNext();
		}

		public override void Reset()
		{
			((global::Tekla.Structures.Solid.FaceEnumerator)obj).Reset();
		}
	}
}
