/*
 * Delegate type for handlers taking a sender and NewNestdetEventArgs.
 */
using ValvoNia.Base;
using NormeLin.Plm.Nesting;

namespace Jalvavel.Forms.Plm.Nesting {
	public delegate void NewNestdetEventHandler(object sender, NewNestdetEventArgs args);
}
