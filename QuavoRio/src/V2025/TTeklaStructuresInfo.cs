/*
 * Wraps TeklaStructuresInfo. The version query calls the static Tekla method, so its result does
 * not depend on the wrapped object.
 */
using System;
using Tekla.Structures;

namespace QuavoRio.V2025
{
	[Serializable]
	public class TTeklaStructuresInfo : Api.TTeklaStructuresInfo
	{
		public TTeklaStructuresInfo()
		{
			obj = new TeklaStructuresInfo();
		}

		public TTeklaStructuresInfo(object obj)
			: base(obj)
		{
		}

		public override string GetCurrentProgramVersion()
		{
			return TeklaStructuresInfo.GetCurrentProgramVersion();
		}
	}
}
