/*
 * Delegate type for handlers taking a sender and ContractChangedEventArgs.
 */
using ZalneBex;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
	public delegate void ContractChangedEventHandler(object sender, ContractChangedEventArgs e);
}
