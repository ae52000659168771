using System;
using System.Net;
using ZalneBex.Enums;

namespace ZalneBex.Exceptions
{
	/// <summary>
	/// The body the back-end API sends for a failed call: the error's message, code, detail and
	/// stack trace, and the HTTP status it goes out with.
	/// </summary>
	public class ErrorResponse
	{
		public string Message { get; set; }

		public string DetailedMessage { get; set; }

		public string StackTrace { get; set; }

		public ErrorCode ErrorCode { get; set; }

		public HttpStatusCode StatusCode { get; set; }

		/// <summary>
		/// Empty response, filled by the client's deserializer.
		/// </summary>
		public ErrorResponse()
		{
		}

		/// <summary>
		/// Takes the message and stack trace of the exception; code, detail and status are set by the caller.
		/// </summary>
		public ErrorResponse(Exception ex)
		{
			Message = ex.Message;
			StackTrace = ex.StackTrace;
		}
	}
}
