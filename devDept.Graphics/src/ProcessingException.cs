/*
 * An exception that can carry a FailureInfo besides its message and inner exception, which
 * internal callers read back through GetContext.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

[Serializable]
internal sealed class ProcessingException : Exception {
	/// <summary>
	/// Set only by the two internal constructors.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly FailureInfo failureInfo;

	public ProcessingException()
	{
	}

	public ProcessingException(string message)
		: base(message)
	{
	}

	public ProcessingException(string message, Exception innerException)
		: base(message, innerException)
	{
	}

	internal ProcessingException(string message, FailureInfo info)
		: base(message)
	{
		failureInfo = info;
	}

	internal ProcessingException(string message, FailureInfo info, Exception innerException)
		: base(message, innerException)
	{
		failureInfo = info;
	}

	private ProcessingException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
	}

	internal FailureInfo GetContext()
	{
		// Gives the field's default value when one of the public constructors built this
		// exception.
		return failureInfo;
	}
}
