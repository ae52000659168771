/*
 * Delegate type for handlers taking a sender and ExplodeButtonEnabledValueRequiredEventArgs.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
	public delegate void ExplodeButtonEnabledValueRequiredEventHandler(object sender, ExplodeButtonEnabledValueRequiredEventArgs e);
}
