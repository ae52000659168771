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
    }
}
