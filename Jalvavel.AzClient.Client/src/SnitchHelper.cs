/*
 * Static holder for the public-IP lookup URLs, a tenant service path template and one shared
 * HttpClient; GetPublicIp returns whatever s_publicIP holds, which starts out null.
 */
using Microsoft.Azure.Storage;
using Microsoft.Azure.Storage.Queue;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using PelneRen.Client;
using System.Net.Http;

namespace Jalvavel.AzClient.Client
{
	public static partial class SnitchHelper
	{
		private static readonly string getIpUrlQa = "http://ipecho.net/plain";
		private static readonly string getIpUrlProd = "http://ipecho.net/plain";
		private static readonly string getTenantUrl = "TenantRestService.svc/GetTenant/{0}";
		private static string s_publicIP;
		/// <summary>
		/// A single static HttpClient is kept for all calls instead of one per request.
		/// </summary>
		private static readonly HttpClient httpClient = new HttpClient();

		/// <summary>
		/// Get our public ip on the internet
		/// </summary>
		public static string GetPublicIp
		{
			get { return s_publicIP; }
		}
	}
}
