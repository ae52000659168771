/*
 * Exposes the running Tekla Structures program version; GetCurrentProgramVersion is a static Tekla
 * call, so its result does not depend on the object held in obj.
 */
using System;

namespace QuavoRio.V2019
{
	[Serializable]	
	public class TTeklaStructuresInfo : Api.TTeklaStructuresInfo
	{
		public TTeklaStructuresInfo()
			: base()
		{
			obj = new global::Tekla.Structures.TeklaStructuresInfo();
		}
		public TTeklaStructuresInfo(object obj)
			: base(obj)
		{
		}
		
		#region Methods
		public override string GetCurrentProgramVersion()
		{
			return global::Tekla.Structures.TeklaStructuresInfo.GetCurrentProgramVersion();
		}
		#endregion

	}
}
