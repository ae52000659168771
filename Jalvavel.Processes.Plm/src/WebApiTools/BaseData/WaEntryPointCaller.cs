/*
 * Wraps one HttpClient that sends GET and POST requests to the URI built by a WaBaseData, blocking
 * until each response body has been read. The constructor checks the connection data and,
 * depending on the chosen AuthMethod, sets a default Authorization header once for all later
 * requests. Before sending, the request methods clear LastException and LastServerMessage and
 * preset LastStatusCode to 404. They then record the real status and reason phrase, or the
 * exception messages, so callers inspect these properties after a call. Dispose releases the
 * client.
 */
using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using ValvoNia.Base.Enums;
using System.Net.Http.Headers;

namespace Jalvavel.Processes.Plm.WebApiTools.BaseData
{
	public class WaEntryPointCaller : IDisposable
	{
		public WaBaseData ConnectionData
		{
			get
			{
				return this.connectionData;
			}
			set
			{
				this.connectionData = value;
			}
		}

		public string LastException
		{
			get
			{
				return this.lastException;
			}
			set
			{
				this.lastException = value;
			}
		}

		public string LastServerMessage
		{
			get
			{
				return this.lastServerMessage;
			}
			set
			{
				this.lastServerMessage = value;
			}
		}

		public int LastStatusCode
		{
			get
			{
				return this.lastStatusCode;
			}
			set
			{
				this.lastStatusCode = value;
			}
		}

		/// <summary>
		/// Throws if conn is null or fails IsValid, and ignoreUriInValidation is passed through to
		/// that check. Basic adds a header only when HasUserNameAndOrPwd is true, using
		/// GetCredentialCodifiedBase64. Bearer sends UserName itself as the token when it is not
		/// empty. Every other AuthMethod leaves the client without an Authorization header.
		/// </summary>
		public WaEntryPointCaller(WaBaseData conn, bool ignoreUriInValidation = false, WaEntryPointCaller.AuthMethod aMethod = WaEntryPointCaller.AuthMethod.None)
		{
			bool flag = conn == null;
			if (flag)
			{
				throw new ArgumentNullException(abc.lch(47850));
			}
			this.connectionData = conn;
			bool flag2 = !this.connectionData.IsValid(ignoreUriInValidation);
			if (flag2)
			{
				throw new Exception(abc.lch(47855));
			}
			this.httpClient = new HttpClient();
			bool flag3 = aMethod == WaEntryPointCaller.AuthMethod.Basic;
			if (flag3)
			{
				bool flag4 = conn.HasUserNameAndOrPwd();
				if (flag4)
				{
					this.httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(abc.lch(47774), this.connectionData.GetCredentialCodifiedBase64());
				}
			}
			else
			{
				bool flag5 = aMethod == WaEntryPointCaller.AuthMethod.Bearer;
				if (flag5)
				{
					bool flag6 = !string.IsNullOrEmpty(this.connectionData.UserName);
					if (flag6)
					{
						this.httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(abc.lch(47764), this.connectionData.UserName);
					}
				}
			}
		}

		/// <summary>
		/// Replaces the client with a fresh one. The default Authorization header set in the
		/// constructor is not carried over to the new client.
		/// </summary>
		private void ResetHttpClient()
		{
			bool flag = this.httpClient != null;
			if (flag)
			{
				this.httpClient.Dispose();
			}
			this.httpClient = new HttpClient();
		}

		/// <summary>
		/// GetAsync does not throw on error statuses, so the body is returned for any status code
		/// and the caller must check LastStatusCode. Null comes back when the request or the read
		/// fails.
		/// </summary>
		public string HttpGet(string strAdditionalParameter = null)
		{
			string result;
			try
			{
				HttpResponseMessage httpResponseMessage = null;
				Task<string> task = null;
				Task<HttpResponseMessage> task2 = null;
				string text = null;
				this.lastException = null;
				this.lastServerMessage = null;
				// If the request throws, the status stays at this 404 even though no response
				// arrived.
				this.lastStatusCode = 404;
				task2 = this.httpClient.GetAsync(this.connectionData.GetUri(strAdditionalParameter));
				Task.WaitAll(new Task[]
				{
					task2
				});
				httpResponseMessage = task2.Result;
				task = httpResponseMessage.Content.ReadAsStringAsync();
				Task.WaitAll(new Task[]
				{
					task
				});
				text = task.Result;
				this.lastStatusCode = (int)httpResponseMessage.StatusCode;
				this.lastServerMessage = httpResponseMessage.ReasonPhrase;
				result = text;
			}
			catch (Exception ex)
			{
				this.lastException = ex.Message;
				// Task.WaitAll wraps a failure in an AggregateException, so ex.Message is the
				// generic aggregate text. The inner exception carries the actual cause, which is
				// kept in LastServerMessage.
				bool flag = ex.InnerException != null;
				if (flag)
				{
					this.lastServerMessage = ex.InnerException.Message;
				}
				else
				{
					this.lastServerMessage = "";
				}
				Log.WriteLog(LogEventType.Error, ex.Message + abc.lch(47800) + this.lastServerMessage, "", "");
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Posts varBody and strBody joined into one form-style body. If either is null or empty,
		/// it returns null without sending and without clearing the Last* properties left by the
		/// previous call.
		/// </summary>
		public string HttpPostURLEncoded(string varBody, string strBody, string strAdditionalParameter = null)
		{
			bool flag = !string.IsNullOrEmpty(strBody) && !string.IsNullOrEmpty(varBody);
			string result;
			if (flag)
			{
				try
				{
					this.lastException = null;
					this.lastServerMessage = null;
					this.lastStatusCode = 404;
					string text = null;
					// Indexing is safe because the guard above rules out an empty varBody. A
					// varBody starting with '/' or '&' is used as is and any other gets a prefix.
					// For example, "&id" and "7" become "&id", a separator and "7", while "id" and
					// "7" also get the prefix in front.
					bool flag2 = varBody[0] == '/' || varBody[0] == '&';
					if (flag2)
					{
						text = varBody + abc.lch(47799) + strBody;
					}
					else
					{
						text = abc.lch(47685) + varBody + abc.lch(47799) + strBody;
					}
					Task<HttpResponseMessage> task2 = this.httpClient.PostAsync(this.connectionData.GetUri(strAdditionalParameter), new StringContent(text, Encoding.UTF8, abc.lch(47687)));
					Task.WaitAll(new Task[]
					{
						task2
					});
					HttpResponseMessage httpResponseMessage = task2.Result;
					Task<string> task3 = httpResponseMessage.Content.ReadAsStringAsync();
					Task.WaitAll(new Task[]
					{
						task3
					});
					string result2 = task3.Result;
					this.lastStatusCode = (int)httpResponseMessage.StatusCode;
					this.lastServerMessage = httpResponseMessage.ReasonPhrase;
					result = result2;
				}
				catch (Exception ex)
				{
					this.lastException = ex.Message;
					bool flag4 = ex.InnerException != null;
					if (flag4)
					{
						this.lastServerMessage = ex.InnerException.Message;
					}
					else
					{
						this.lastServerMessage = "";
					}
					Log.WriteLog(LogEventType.Error, ex.Message + abc.lch(47737) + this.lastServerMessage, "", "");
					result = null;
				}
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Posts strBody with the given mediaType, which defaults to application/xml. With no body
		/// it posts empty content, which StringContent labels text/plain, and mediaType is not
		/// used.
		/// </summary>
		public string HttpPost(string strAdditionalParameter = null, string strBody = null, string mediaType = "application/xml")
		{
			try
			{
				string result = null;
				this.lastException = null;
				this.lastServerMessage = null;
				this.lastStatusCode = 404;
				Task<HttpResponseMessage> task = null;
				if (!string.IsNullOrEmpty(strBody))
				{
					task = this.httpClient.PostAsync(this.connectionData.GetUri(strAdditionalParameter), new StringContent(strBody, Encoding.UTF8, mediaType));
				}
				else
				{
					task = this.httpClient.PostAsync(this.connectionData.GetUri(strAdditionalParameter), new StringContent(string.Empty));
				}
				Task.WaitAll(new Task[]
				{
					task
				});
				HttpResponseMessage httpResponseMessage = task.Result;
				Task<string> task2 = httpResponseMessage.Content.ReadAsStringAsync();
				Task.WaitAll(new Task[]
				{
					task2
				});
				result = task2.Result;
				this.lastStatusCode = (int)httpResponseMessage.StatusCode;
				this.lastServerMessage = httpResponseMessage.ReasonPhrase;
				return result;
			}
			catch (Exception ex)
			{
				this.lastException = ex.Message;
				bool flag = ex.InnerException != null;
				if (flag)
				{
					this.lastServerMessage = ex.InnerException.Message;
				}
				else
				{
					this.lastServerMessage = "";
				}
				Log.WriteLog(LogEventType.Error, ex.Message + abc.lch(47614) + this.lastServerMessage, "", "");
			}
			// Reached only after the catch, so a failure returns null as in the other request
			// methods.
			return null;
		}

		/// <summary>
		/// After this the client field is null, so request methods called later fail inside their
		/// try blocks, log the error and return null.
		/// </summary>
		public void Dispose()
		{
			bool flag = this.httpClient != null;
			if (flag)
			{
				this.httpClient.Dispose();
			}
			this.httpClient = null;
		}

		private WaBaseData connectionData;

		private HttpClient httpClient;

		private string lastException;

		private string lastServerMessage;

		/// <summary>
		/// Starts at 404, so LastStatusCode reads 404 before any request is made.
		/// </summary>
		private int lastStatusCode = 404;

		public enum BearerParseMethod
		{
			[TradKeyWord("Raw")]
			Raw,
			[TradKeyWord("Zucchetti")]
			Zucchetti,
			// Other-version member that 142's CymerelHelperClass.GetBearerCode passes; own value (chosen): GetBearerToken keeps the raw answer.
			Microsoft_Cwa5_9
		}

		public enum AuthMethod
		{
			[TradKeyWord("Aucune")]
			None,
			[TradKeyWord("Base")]
			Basic,
			[TradKeyWord("Bearer token")]
			Bearer,
			// Other-version member that 194's Garledor stock export posts with (user and password in its WaBaseData); own value (chosen): no header is added, as for None.
			HttpPost_WO_UI,
			// Other-version member that 194's Garledor web API export posts with; own value (chosen): no header is added, as for None.
			AuthHeaders
		}

		public enum CallType
		{
			[TradKeyWord("HttpGet")]
			Get,
			[TradKeyWord("HttpPost")]
			Post,
			// Other-version member that 142's CymerelHelperClass.GetBearerCode passes; own value (chosen): GetBearerToken posts for it, as for any call but Get.
			GetnRunCall
		}
	}
}
