/*
 * Declares a sealed, serializable exception that carries an optional message and inner exception,
 * each passed straight to the base constructor.
 */
using System.Runtime.Serialization;
using System;
[Serializable]
internal sealed class ProcessingException2 : Exception
{
	public ProcessingException2()
	{
	}

	public ProcessingException2(string message) : base(message)
	{
	}

	public ProcessingException2(string message, Exception innerException) : base(message, innerException)
	{
	}

	/// <summary>
	/// Used when the exception is deserialized; the base constructor restores its stored state.
	/// </summary>
	protected ProcessingException2(SerializationInfo info, StreamingContext context) : base(info, context)
	{
	}
}
