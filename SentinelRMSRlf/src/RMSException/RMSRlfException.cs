/*
 * Carries a native result code and a message; base Exception.Message is not set, so readers must
 * use getErrorCode and getErrorMessage.
 */
using System;
namespace SentinelRMSRlf.RMSException
{
	public class RMSRlfException:Exception
	{
		private uint ErrorCode;
		private string ErrorMessage;
		public RMSRlfException(uint errorCode , string errorMessage)
		{
			ErrorCode = errorCode;
			ErrorMessage = errorMessage;
		}
		public RMSRlfException()
		{
			ErrorCode = 0;
			ErrorMessage ="";
		}

		
		public uint getErrorCode()
		{
			return ErrorCode; 
		}

		public string getErrorMessage()
		{
			return ErrorMessage;
		}
	}
}
