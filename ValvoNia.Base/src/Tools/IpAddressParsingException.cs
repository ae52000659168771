using System;

namespace ValvoNia.Base.Tools
{
	/// <summary>
	/// Ip地址解析异常
	/// </summary>
	public class IpAddressParsingException : ApplicationException
	{
		/// <summary>
		/// 构造
		/// </summary>
		/// <param name="message">异常信息</param>
		/// <param name="innerException">原始异常</param>
		public IpAddressParsingException(string message, Exception innerException)
			: base(message, innerException)
		{

		}
	}
}
