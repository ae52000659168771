using TeldaRia.ServiceContracts;
using System;
using System.ServiceModel;
using System.ServiceModel.Discovery;

namespace TeldaRia.Clients
{
    /// <summary>
    /// Cnc ServiceClient
    /// </summary>
    public class CncServiceClient: BaseClient<SolveVanCncService>
    {
        /// <summary>
        /// Get the local service log path
        /// </summary>
        public static string GetServiceLogPath(EndpointAddress ep)
        {
            // Prepare an endpoint
            EndpointAddress configEp = ConfigurationClient.ToServiceEndpointAddress(ep);

            // Configure channel
            ChannelFactory<SolveVanCncService> factory = new ChannelFactory<SolveVanCncService>(new BasicHttpBinding(), configEp);
            // A new factory and channel are made per call and both are closed when the call ends.
            SolveVanCncService channel = factory.CreateChannel();
            try
            {
                return channel.GetServiceLogPath();
            }
            catch(Exception ex)
            {
                // Rethrowing this way restarts the exception's stack trace at this line.
                throw ex;
            }
            finally
            {
                CloseOrAbort((ICommunicationObject)channel);
                CloseOrAbort(factory);
            }
        }

        private static void CloseOrAbort(ICommunicationObject obj)
        {
            try
            {
                if (obj.State != CommunicationState.Faulted)
                {
                    obj.Close();
                    return;
                }
            }
            catch (CommunicationException) { }
            catch (TimeoutException) { }
            obj.Abort();
        }

    }
}
