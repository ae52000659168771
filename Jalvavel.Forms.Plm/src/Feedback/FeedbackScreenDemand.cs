/*
 * Feedback screen requests: None is 0, NotConsolidated 1, Quarantine 2.
 */
namespace Jalvavel.Forms.Plm.Feedback
{
	public enum FeedbackScreenDemand
	{
		None = 0, NotConsolidated, Quarantine
	}
}
