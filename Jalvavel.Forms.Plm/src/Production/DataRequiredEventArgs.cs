/*
 * Delegate type for handlers taking a sender and DataRequiredEventArgs.
 */
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Production
{
	public delegate void DataRequiredEventHandler(object sender, DataRequiredEventArgs e);
}
