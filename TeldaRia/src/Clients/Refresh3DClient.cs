/*
 * Calls a remote refresh service over a basic HTTP binding to start an application-level refresh,
 * read its status, or download its log as text. Each method translates the given endpoint through
 * ConfigurationClient, builds its own ChannelFactory, makes one call and aborts the factory in
 * finally, so no state is shared between calls.
 */
using TeldaRia.ServiceContracts;
using System;
using System.IO;
using System.ServiceModel;

namespace TeldaRia.Clients
{
    public class Refresh3DClient : BaseClient<SolveVanRefresh3DService>
    {
        public static PerformApplicationLevelRefresh3DStatus PerformApplicationLevelRefresh3D(EndpointAddress ep)
        {
            // The factory is built from the translated address, not from ep itself.
            EndpointAddress urlEp = ConfigurationClient.ToServiceEndpointAddress(ep);
            var cf = new ChannelFactory<SolveVanRefresh3DService>(new BasicHttpBinding(), urlEp);
            var client = cf.CreateChannel();
            try
            {
                return client.PerformApplicationLevelRefresh3D();
            }
            finally
            {
                // Abort tears down the factory and its channel without a graceful close, whether
                // the call returned or threw.
                cf.Abort();
            }
        }

        public static Refresh3DGetStatusResponse GetStatus(EndpointAddress ep)
        {
            EndpointAddress urlEp = ConfigurationClient.ToServiceEndpointAddress(ep);
            var cf = new ChannelFactory<SolveVanRefresh3DService>(new BasicHttpBinding(), urlEp);

            var client = cf.CreateChannel();


            try
            {
                return client.GetStatus();
            }
            catch (Exception exString)
            {
                throw exString;
            }
            finally
            {
                cf.Abort();
            }
        }

        public static string GetLog(EndpointAddress ep)
        {
            EndpointAddress urlEp = ConfigurationClient.ToServiceEndpointAddress(ep);

            // A streamed response with a 2^31-byte receive limit lets a large log arrive without
            // first buffering the whole message.
            var cf = new ChannelFactory<SolveVanRefresh3DService>(new BasicHttpBinding()
            {
                TransferMode = TransferMode.StreamedResponse,
                MaxReceivedMessageSize = 2147483648
            }, urlEp);

            var client = cf.CreateChannel();


            try
            {
                
                // The stream is read to its end before the finally block runs, so the full text is
                // in memory before Abort closes the connection.
                using (var reader = new StreamReader(client.GetLogStream().LogByteStream))
                {
                    return reader.ReadToEnd();
                }

            }
            catch (Exception exString)
            {
                throw exString;
            }
            finally
            {
                cf.Abort();
            }
        }
    }
}
