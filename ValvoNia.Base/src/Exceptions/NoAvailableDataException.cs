/*
 * A warning with fixed text: all four properties are overridden, so Type reads Warning and the
 * title "Information" even though the base constructor records Error.
 */
using ValvoNia.Base.Exceptions;

namespace ValvoNia.Base.Exceptions
{
	public class NoAvailableDataException : BaseException
	{
		public override string Message
		{
			get { return "no available data!"; }
		}

		public override string MessageTitle
		{
			get { return "Information"; }
		}

		public override string MessageDetail
		{
			get { return null; }
		}

		public override ExceptionType Type
		{
			get { return ExceptionType.Warning; }
		}

		public NoAvailableDataException() : base()
		{
		}
	}
}
