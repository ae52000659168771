/*
 * Fixes the virtual host to "PriroBex" and fills the host and credentials from RootParameters when
 * the channel is first initialized. The constants name exchanges and a routing key used elsewhere
 * in the assembly.
 */
using static ValvoNia.Base.Variables;
using System.Linq;

namespace Jalvavel.RabbitMQ.Config
{
    public class PlmBaseConfig : BaseConfig
    {
        public const string PlmVhostAppName = "PriroBex";
        internal const string PlmRootExchangeName = "Publish";
        internal const string PlmDestExchangeName = "Fanout";
        internal const string PlmDestExchangeRetryName = "FanoutRetry";
        internal const string PlmDestExchangeErrorName = "FanoutError";
        internal const string PlmDestExchangeWsAlarmRetryName = "WsAlarmRetry";
        internal const string PlmFanoutRoutingKey = "#";

        public PlmBaseConfig(string cnxName) : base("PriroBex", cnxName)
        {
        }

        internal override void Init()
        {
            var serverName = RootParameters.ServerName;
            // Keeps only the part before the first backslash. For example, "srv01\inst" becomes
            // "srv01", and a name without a backslash is used as is.
            if (serverName.Contains('\\'))
                serverName = serverName.Substring(0, serverName.IndexOf('\\'));
            HostName = serverName;
            UserName = RootParameters.UserName;
            Password = RootParameters.UserPassword;
        }
    }
}
