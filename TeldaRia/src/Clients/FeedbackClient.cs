using TeldaRia.ServiceContracts;
using System.ServiceModel.Discovery;
using System.ServiceModel;

namespace TeldaRia.Clients
{
    /// <summary>
    /// Discovers services by the feedback contract through the base search; the static call needs
    /// an address already found.
    /// </summary>
    public class FeedbackClient:BaseClient<SolveVanFeedbackService>
    {
        /// <summary>
        /// Send command to Force Data Collection 
        /// </summary>
        public static int ForceDataCollection(EndpointAddress ep)
        {
            // Configure channel
            ChannelFactory<SolveVanFeedbackService> factory = new ChannelFactory<SolveVanFeedbackService>(new BasicHttpBinding(), ep);
            // Uses the given address as is, with no endpoint rewrite; the factory and its channel are closed afterwards.
            try
            {
                return factory.CreateChannel().ForceDataCollection();
            }
            finally
            {
                if (factory.State == CommunicationState.Faulted)
                    factory.Abort();
                else
                    factory.Close();
            }
        }

    }
}
