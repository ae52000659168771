/*
 * Wraps a Tekla solid loop and returns its vertices through a TVertexEnumerator built around the
 * Tekla vertex enumerator.
 */
using System;

namespace QuavoRio.V2019.Solid
{
	
	[Serializable]
	public class TLoop : Api.Solid.TLoop
	{
		public TLoop(object obj) : base(obj){ }
		
		#region Methods
		public override Api.Solid.IVertexEnumerator GetVertexEnumerator()
		{
			return new TVertexEnumerator(((global::Tekla.Structures.Solid.Loop)obj).GetVertexEnumerator());
		}
		#endregion
	}
}
