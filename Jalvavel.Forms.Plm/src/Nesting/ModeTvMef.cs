/*
 * Tree view modes numbered 1 to 3: Mef, Bundle, MefFabjob.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
	public enum ModeTvMef
	{
		Mef = 0x1,
		Bundle = 2,

		MefFabjob = 3
	}
}
