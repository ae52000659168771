using Microsoft.Azure.Storage;
using Microsoft.Azure.Storage.Queue;
using Newtonsoft.Json;
using PelneRen.Client;
using System;
using System.Net;

namespace Jalvavel.AzClient.Client
{
	public partial class QueueHelper
	{
		/// <summary>
		/// Serializes the object to JSON and adds it as one message to the queue, creating the queue
		/// when it does not exist yet; the proxy set with SetProxy, if any, carries the calls.
		/// </summary>
		internal void SendObject(object value, CloudConnectionVariant cloudCnx = CloudConnectionVariant.Dev)
		{
			cloudQueue = queueClient.GetQueueReference(queueName);
			cloudQueue.CreateIfNotExists(null, operationContext);
			cloudQueue.AddMessage(new CloudQueueMessage(JsonConvert.SerializeObject(value)), null, null, null, operationContext);
		}

		/// <summary>
		/// Routes the later calls through the system proxy with the given credentials (on .NET
		/// Framework the storage client takes the process's default proxy).
		/// </summary>
		internal void SetProxy(String userName, String password)
		{
			var proxy = WebRequest.GetSystemWebProxy();
			proxy.Credentials = new NetworkCredential(userName, password);
			WebRequest.DefaultWebProxy = proxy;
			operationContext = new OperationContext();
		}
	}
}
