/*
 * Delegate type for handlers taking a sender and CheckPartsEventArgs.
 */
using ZalneBex;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
	public delegate void CheckPartsEventHandler(object sender, CheckPartsEventArgs e);
}
