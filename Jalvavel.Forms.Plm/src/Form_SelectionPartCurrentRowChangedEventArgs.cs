/*
 * Delegate type for handlers taking a sender and SelectionPartCurrentRowChangedEventArgs.
 */
using ZalneBex;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
	public delegate void SelectionPartCurrentRowChangedEventHandler(object sender, SelectionPartCurrentRowChangedEventArgs e);
}
