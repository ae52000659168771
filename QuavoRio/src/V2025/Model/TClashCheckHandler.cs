/*
 * Forwards starting and stopping a clash check to the Tekla ClashCheckHandler held in obj and
 * returns its result unchanged. It can only be built around an existing handler.
 */
using System;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TClashCheckHandler : QuavoRio.Api.Model.TClashCheckHandler
	{
		public TClashCheckHandler(object obj) : base(obj) { }
		public override bool RunClashCheck() =>
			((global::Tekla.Structures.Model.ClashCheckHandler)obj).RunClashCheck();
		public override bool StopClashCheck() =>
			((global::Tekla.Structures.Model.ClashCheckHandler)obj).StopClashCheck();
	}
}
