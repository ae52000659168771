/*
 * Vice height choices numbered in order, M14 as 0 through M11 as 3.
 */
using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
	/// <summary>
	/// mach.
	/// </summary>
	public enum ViceHeight
	{
		M14, M13, M12, M11
	}
}
