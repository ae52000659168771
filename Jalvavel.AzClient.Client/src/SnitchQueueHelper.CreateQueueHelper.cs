using PelneRen.Client;

namespace Jalvavel.AzClient.Client
{
	public static partial class SnitchQueueHelper
	{
		/// <summary>
		/// Makes the shared queue helper for the history queue on the storage of the given variant;
		/// no storage connection string is set here, so the helper takes its default one.
		/// </summary>
		private static void CreateQueueHelper(CloudConnectionVariant cloudCnx, string queueName = null)
		{
			queueHelper = new QueueHelper(queueName ?? downloadHistoryQueueName);
		}
	}
}
