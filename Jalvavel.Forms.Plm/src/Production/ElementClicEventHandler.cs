/*
 * Delegate type for handlers taking a sender and ElementClicEventArgs.
 */
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Production
{
	public delegate void ElementClicEventHandler(object sender, ElementClicEventArgs e);
}
