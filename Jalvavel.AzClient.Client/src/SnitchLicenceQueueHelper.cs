/*
 * Sends tenant licence objects to storage queues: each public call builds a new QueueHelper for
 * the chosen environment and queue, then hands the object to its SendObject. Prod selects the prod
 * connection string, any other variant the dev one, and the queue type picks the licence or
 * licence-update queue name.
 */
using Microsoft.Azure.Storage;
using Microsoft.Azure.Storage.Queue;
using Newtonsoft.Json;
using Jalvavel.Az.Model;
using PelneRen.Client;
using System;

namespace Jalvavel.AzClient.Client
{
	public static class SnitchLicenceQueueHelper
	{
		private static readonly string devStorageConnectionString;
		private static readonly string prodStorageConnectionString;
		private static readonly string licenceQueueName;
		private static readonly string licenceUpdateQueueName = "sp-tenantlicenceupdatestatus";
		private enum LicenceQueueType
		{
			LicenceQueue = 0,
			LicenceUpdateQueue = 1
		}

		private static QueueHelper CreateQueueHelper(CloudConnectionVariant cloudCnx = CloudConnectionVariant.Dev, LicenceQueueType queueType = LicenceQueueType.LicenceQueue)
		{
			String storageConnectionString;

			String qName;

			if (cloudCnx == CloudConnectionVariant.Prod)
			{
				storageConnectionString = prodStorageConnectionString;
			}
			else
			{
				storageConnectionString = devStorageConnectionString;
			}

			switch (queueType)
			{
				case LicenceQueueType.LicenceQueue:
					qName = licenceQueueName;
					break;

				case LicenceQueueType.LicenceUpdateQueue:
					qName = licenceUpdateQueueName;
					break;

				// A cast of an undefined value, such as (LicenceQueueType)5, lands here and uses
				// the licence queue.
				default:
					qName = licenceQueueName;
					break;
			}
			// If the chosen connection string is null or whitespace, QueueHelper substitutes its
			// own default account.
			return new QueueHelper(qName, storageConnectionString);
		}

		/// <summary>
		/// Send licence to licenceQueue
		/// </summary>
		public static bool SendLicence(TENANT tenant, CloudConnectionVariant cloudCnx = CloudConnectionVariant.Dev)
		{
			CreateQueueHelper(cloudCnx).SendObject(tenant, cloudCnx);
			// Returns true once SendObject completes, and any exception it throws propagates to
			// the caller.
			return true;
		}

		/// <summary>
		/// Send licence to licenceUpdateQueue
		/// </summary>
		public static bool SendLicenceUpdateStatus(TENANT_LICENCE_UPDATE tenantUpdateStatus, CloudConnectionVariant cloudCnx = CloudConnectionVariant.Dev)
		{
			CreateQueueHelper(cloudCnx, LicenceQueueType.LicenceUpdateQueue).SendObject(tenantUpdateStatus, cloudCnx);
			return true;
		}
	}
}
