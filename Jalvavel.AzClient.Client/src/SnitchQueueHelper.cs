using Microsoft.Azure.Storage;
using Microsoft.Azure.Storage.Queue;
using Newtonsoft.Json;
using Jalvavel.Az.Model;
using PelneRen.Client;
using System;

namespace Jalvavel.AzClient.Client
{
	public static partial class SnitchQueueHelper
	{
		private static string storageAccountName;
		private static readonly string downloadHistoryQueueName = "sp-downloadhistory";
		private static readonly string executeHistoryQueueName = "sp-executehistory";
		private static QueueHelper queueHelper = null;

		/// <summary>
		/// Send downloadHistory record to download history queue for logging (of new tenant licence delivery)
		/// </summary>
		/// <param name="cloudCnx">Cloud connection variant indicating dev, test or production cloud storage</param>
		/// <returns>DOWNLOAD_HIST object</returns>
		public static DOWNLOAD_HIST SendDownloadHistory(TENANT tenantCluster, CloudConnectionVariant cloudCnx = CloudConnectionVariant.Dev)
		{
			// Must run before the next line, which reads the shared static queueHelper rather than
			// a returned value.
			CreateQueueHelper(cloudCnx);
			queueHelper.SendObject(tenantCluster, cloudCnx);

			// Returns the DOWNLOAD_HIST held on the tenant passed in, not a value read back from
			// the queue.
			return tenantCluster.DOWNLOAD_HIST;
		}

		/// <summary>
		/// Send executeHistory record to execute history queue for logging (of new tenant licence execution)
		/// </summary>
		/// <param name="cloudCnx">Cloud connection variant indicating dev, test or production cloud storage</param>
		/// <returns>EXECUTE_HIST object</returns>
		public static EXECUTE_HIST SendExecuteHistory(TENANT tenantCluster, CloudConnectionVariant cloudCnx = CloudConnectionVariant.Dev)
		{
			CreateQueueHelper(cloudCnx, executeHistoryQueueName);
			queueHelper.SendObject(tenantCluster, cloudCnx);

			// Returns the EXECUTE_HIST held on the tenant passed in, not a value read back from
			// the queue.
			return tenantCluster.EXECUTE_HIST;
		}

		/// <summary>
		/// Set proxy userName and password credentials for required proxy
		/// </summary>
		public static void SetProxy(String userName, String password)
		{
			// The proxy is always applied through a Dev helper, whatever variant later sends use.
			CreateQueueHelper(CloudConnectionVariant.Dev);
			queueHelper.SetProxy(userName, password);
		}

		/// <summary>
		/// Clear the proxy
		/// </summary>
		public static void ClearProxy()
		{
			// Rebuilds the Dev helper first, so the clear acts on a freshly created helper.
			CreateQueueHelper(CloudConnectionVariant.Dev);
			queueHelper.ClearProxy();
		}
	}
}
