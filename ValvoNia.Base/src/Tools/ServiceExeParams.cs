using System;

namespace ValvoNia.Base.Tools
{
	/// <summary>
	///服务可执行程序路径参数类
	/// </summary>
	public class ServiceExeParams
	{
        /// <summary>
        /// 服务可执行程序路径
        /// </summary>
        public string ServiceExePath { get; }

        /// <summary>
        /// 监听IP地址
        /// </summary>
        public IPAddress IPAddress { get; }

        /// <summary>
        /// 端口号
        /// </summary>
        public int? PortNumber { get; }

        /// <summary>
        /// 是否打开详细跟踪
        /// </summary>
        public bool Trace { get; }

	    /// <summary>
		/// 构造
		/// </summary>
		/// <param name="serviceExePath">服务可执行程序路径</param>
		/// <param name="ipAddress">要监听的IP地址</param>
		/// <param name="portNumber">指定的端口号</param>
		/// <param name="trace">指示是否打开详细跟踪</param>
		public ServiceExeParams(string serviceExePath, IPAddress ipAddress, int? portNumber, bool trace)
		{
			// Only the path is required; a null IP address or port is accepted and kept as given,
			// so callers must handle either being absent.
			if (serviceExePath == null) throw new ArgumentNullException(nameof(serviceExePath));

			ServiceExePath = serviceExePath;
			IPAddress = ipAddress;
			PortNumber = portNumber;
			Trace = trace;
		}
	}
}
