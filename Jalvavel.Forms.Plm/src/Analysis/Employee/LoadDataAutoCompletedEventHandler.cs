/*
 * Delegate type for handlers taking a sender and LoadDataAutoCompletedExEventArgs.
 */
namespace Jalvavel.Forms.Plm.Analysis.Employee {
	public delegate void LoadDataAutoCompletedExEventHandler(object sender, LoadDataAutoCompletedExEventArgs e);
}
