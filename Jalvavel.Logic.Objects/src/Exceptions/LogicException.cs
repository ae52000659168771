using System;
using ZalneBex.Enums;

namespace Jalvavel.Logic.Objects.Exceptions
{
	/// <summary>
	/// Represent an exception at the business logic layer with a detailed message, an inner exception (if possible) and an error code to identify precisely the exception.
	/// </summary>
	public class LogicException : ApplicationException
	{
		/// <summary>
		/// Get the detailled message of the exception.
		/// </summary>
		public string DetailedMessage { get; private set; }

		/// <summary>
		/// Get the error code of the exception.
		/// </summary>
		public ErrorCode ErrorCode { get; private set; }

		/// <summary>
		/// Whether the back-end API logs the failure as critical (GarteVia.API's BackendApiController); not critical unless set.
		/// </summary>
		public bool IsCritical { get; set; }

		/// <summary>
		/// Builds the exception from its error code alone, with no message (062's StockMovementRepository).
		/// </summary>
		public LogicException(ErrorCode errorCode)
			: this(errorCode, null, null, null)
		{
		}

		/// <summary>
		/// Builds the exception from its error code and its message, with no detailed message.
		/// </summary>
		public LogicException(ErrorCode errorCode, string message)
			: this(errorCode, message, null, null)
		{
		}

		/// <summary>
		/// Builds the exception from its error code, its message and its detailed message.
		/// </summary>
		public LogicException(ErrorCode errorCode, string message, string detailedMessage)
			: this(errorCode, message, detailedMessage, null)
		{
		}

		/// <summary>
		/// Builds the exception from its error code, its message, its detailed message and the
		/// exception that caused it.
		/// </summary>
		public LogicException(ErrorCode errorCode, string message, string detailedMessage, Exception innerException)
			: base(message, innerException)
		{
			ErrorCode = errorCode;
			DetailedMessage = detailedMessage;
		}
    }
}
