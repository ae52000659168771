using RabbitMQ.Client.Exceptions;
using ValvoNia.Base;

namespace Jalvavel.RabbitMQ.Helper
{
    public static partial class ServiceManager
    {
        /// <summary>
        /// Logs the causes of an unreachable broker (refused connection, authentication, unknown
        /// host...), which the exception itself only wraps.
        /// </summary>
        private static void HandleBrokerUnreachableException(BrokerUnreachableException brokerException)
        {
            for (var inner = brokerException.InnerException; inner != null; inner = inner.InnerException)
            {
                Log.WriteLog(inner, "RabbitMQ broker unreachable", "", false);
            }
        }
    }
}
