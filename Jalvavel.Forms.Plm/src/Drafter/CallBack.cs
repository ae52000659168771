/*
 * Parameterless delegate type whose handlers return a bool result.
 */
namespace Jalvavel.Forms.Plm.Drafter
{
	public delegate bool CallBack();
}
