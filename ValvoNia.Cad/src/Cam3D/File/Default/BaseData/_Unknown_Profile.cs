/*
 * Profile placeholder whose section type and subtype are both set to Unknown on construction.
 */
using System;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
	/// <summary>
	/// unknown/not available profile
	/// </summary>
	[Serializable]
	public class _Unknown_Profile : _Profile
	{
		public _Unknown_Profile()
		{
			type = SectionType.Unknown;
			subtype = SectionSubType.Unknown;
		}
	}
}
