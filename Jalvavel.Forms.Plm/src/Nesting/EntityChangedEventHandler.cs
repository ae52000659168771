/*
 * Delegate type for handlers taking a sender and EntityChangedEventArgs.
 */
namespace Jalvavel.Forms.Plm.Nesting {
	public delegate void EntityChangedEventHandler(object sender, EntityChangedEventArgs e);
}
