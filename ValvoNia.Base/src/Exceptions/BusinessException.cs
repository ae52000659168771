/*
 * An error-severity exception whose message can come from a BusinessErrorMessage value; GetTrad
 * already translates that message, so TradMessage is switched off.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace ValvoNia.Base.Exceptions
{
	public class BusinessException : BaseException, ITradException
	{
		public bool Critical { get; set; } = false;

		public BusinessErrorMessage ErrorMessageType { get; private set; }

		public BusinessException()
			: base(ExceptionType.Error)
		{
		}

		public BusinessException(BusinessErrorMessage errorMsg)
			: base(errorMsg.GetTrad(), ExceptionType.Error)
		{
			this.ErrorMessageType = errorMsg;
			this.TradMessage = false;
		}
	}
}
