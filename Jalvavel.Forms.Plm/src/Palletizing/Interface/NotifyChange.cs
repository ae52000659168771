/*
 * Parameterless delegate type with no result, for change notifications.
 */
namespace Jalvavel.Forms.Plm.Palletizing.Interface
{
	public delegate void NotifyChange();
}
