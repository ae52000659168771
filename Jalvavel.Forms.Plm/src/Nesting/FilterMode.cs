/*
 * Nesting filter modes numbered 1 to 5; Any is written as 0x1.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
	public enum FilterMode
	{
		Any = 0x1,
		Profil = 2,
		Project = 3,
		Customer = 4,
		Status = 5
	}
}
