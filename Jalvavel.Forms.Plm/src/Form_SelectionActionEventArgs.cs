/*
 * Delegate type for handlers taking a sender and SelectionActionEventArgs.
 */
using ZalneBex;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
	public delegate void SelectionActionEventHandler(object sender, SelectionActionEventArgs e);
}
