/*
 * Format choices F0, F1, F2 numbered 0 to 2; F0 is default.
 */
using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
	/// <summary>
	/// mach.
	/// </summary>
	public enum Format
	{
		F0,
		F1,
		F2
	}
}
