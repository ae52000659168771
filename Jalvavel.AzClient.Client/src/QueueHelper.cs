/*
 * Binds one queue name to an Azure Storage account: the constructor picks a connection string,
 * parses it into an account and builds a queue client from it, and ClearProxy sets the operation
 * context back to null.
 */
using Microsoft.Azure.Storage;
using Microsoft.Azure.Storage.Queue;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Jalvavel.AzClient.Client
{
	public partial class QueueHelper
	{
		private readonly string defaultQueueStorageConnectionString = "DefaultEndpointsProtocol=https;AccountName=YOUR_STORAGE_ACCOUNT_NAME;AccountKey=YOUR_STORAGE_ACCOUNT_KEY;EndpointSuffix=core.windows.net";
		private string queueStorageConnectionString;
		private string queueName;
		private Microsoft.Azure.Storage.CloudStorageAccount storageAccount;
		private Microsoft.Azure.Storage.Queue.CloudQueueClient queueClient;
		private CloudQueue cloudQueue;
		private OperationContext operationContext = null;

		internal QueueHelper(string queueName, string storageConnectionString = null)
		{
			this.queueName = queueName;

			// A null, empty or whitespace-only argument falls back to the built-in default
			// connection string, so passing "  " gets the default account.
			if (String.IsNullOrWhiteSpace(storageConnectionString))
				queueStorageConnectionString = defaultQueueStorageConnectionString;
			else
				queueStorageConnectionString = storageConnectionString;

			storageAccount = CloudStorageAccount.Parse(queueStorageConnectionString);
			queueClient = storageAccount.CreateCloudQueueClient();
		}

		internal void ClearProxy()
		{
			operationContext = null;
		}
	}
}
