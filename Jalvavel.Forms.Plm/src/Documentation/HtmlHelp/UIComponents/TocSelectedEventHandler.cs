/*
 * Delegate type for handlers taking a sender and TocEventArgs.
 */
namespace Jalvavel.Forms.Plm.Documentation.HtmlHelp.UIComponents {
	public delegate void TocSelectedEventHandler(object sender, TocEventArgs e);
}
