/*
 * Forwards the start and stop of a clash check to a wrapped Tekla ClashCheckHandler. It can only
 * wrap an existing handler, and both calls cast obj without a guard for an empty wrapper.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2024.Model
{
	[Serializable]
	public class TClashCheckHandler : QuavoRio.Api.Model.TClashCheckHandler
	{
		public TClashCheckHandler(object obj) : base(obj) { }

		public override bool StopClashCheck()
		{
			return ((global::Tekla.Structures.Model.ClashCheckHandler)obj).StopClashCheck();
		}

		public override bool RunClashCheck()
		{
			return ((global::Tekla.Structures.Model.ClashCheckHandler)obj).RunClashCheck();
		}
	}
}
