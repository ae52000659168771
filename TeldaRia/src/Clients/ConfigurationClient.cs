using System;
using System.Collections.Generic;
using System.Linq;
using TeldaRia.ServiceContracts;
using System.ServiceModel.Description;
using System.ServiceModel.Discovery;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ComponentModel;
using ValvoNia.Base;

namespace TeldaRia.Clients
{
    /// <summary>
    /// Object to find remote SOLVEVANConfigurationService
    /// </summary>
    public static class ConfigurationClient
    {
        #region Variables
        /// <summary>
        /// Number of remote service found
        /// </summary>
        private static int foundCount=0;

        /// <summary>
        /// Progression of searching
        /// </summary>
        private static bool searching=false;

        /// <summary>
        /// Unique search identifier
        /// </summary>
        private static Guid searchId = Guid.Empty;

        /// <summary>
        /// Client to discover remote service
        /// </summary>
        private static DiscoveryClient discoveryClient = null;

        /// <summary>
        /// Event on searching progress changed
        /// </summary>
        private static ProgressChangedEventHandler onReportSearchProgress = null;

        /// <summary>
        /// Event on searching complete
        /// </summary>
        private static RunWorkerCompletedEventHandler onReportSearchEnd = null;

        /// <summary>
        /// List of remote services found
        /// </summary>
        private static Dictionary<ServiceIdentity, EndpointAddress> foundServices = new Dictionary<ServiceIdentity, EndpointAddress>();

        /// <summary>
        /// Guids of identities already listed; an identity with a null Guid is never checked here,
        /// so each such one is added.
        /// </summary>
        private static HashSet<string> foundServiceGuidList = new HashSet<string>();

        #endregion Variables

        #region Properties
        /// <summary>
        /// Gets a list of found services
        /// </summary>
        public static Dictionary<ServiceIdentity, EndpointAddress> FoundServices
        {
            get { return foundServices; }
            set { foundServices = value; }
        }
        #endregion Properties

        #region Events
        /// <summary>
        /// Regiter event for searching progress changed
        /// </summary>
        public static event ProgressChangedEventHandler ReportSearchProgress
        {
            add { onReportSearchProgress += value; }
            remove { onReportSearchProgress -= value; }
        }

        /// <summary>
        /// Register event for searching complete
        /// </summary>
        public static event RunWorkerCompletedEventHandler ReportSearchEnd
        {
            add { onReportSearchEnd += value; }
            remove { onReportSearchEnd -= value; }
        }
        #endregion Events

        #region Methods
        /// <summary>
        /// Start to search remote services
        /// </summary>
        public static void BeginSearch()
        {
            // Only one search at a time across the whole process, as all state here is static.
            if (!searching)
            {
                // Start searching progress
                searching = true;
                // Clear list of services found
                foundServiceGuidList.Clear();
                // Reset number of services found
                foundCount = 0;
                // Clear list of services found
                foundServices.Clear();
                // Register an event on find complete to clean list of receiver
                discoveryClient = new DiscoveryClient(new UdpDiscoveryEndpoint());
                discoveryClient.FindCompleted += ClientFindCompleted;

                // Register an event on searching progress to increment list of receiver
                discoveryClient.FindProgressChanged += ClientFindProgressChanged;

                // Configure search type and duration
                FindCriteria criteria = new FindCriteria(typeof(SolveVanServiceBase));
                //Create an unique search ID
                searchId = Guid.NewGuid();
                // Same five second window as the blocking Search; the search id lets CancelSearch
                // target this call.
                criteria.Duration = TimeSpan.FromSeconds(5); 

                // Find Async process
                discoveryClient.FindAsync(criteria,searchId);
            }
        }

        /// <summary>
        /// Abord a search process
        /// </summary>
        public static void CancelSearch()
        {
            // Does nothing unless a search started by BeginSearch is running; the end event is
            // then skipped because the completion reports Cancelled.
            if (searching)
            {
                if (discoveryClient != null)
                {
                    if (searchId != Guid.Empty)
                    {
                        discoveryClient.CancelAsync(searchId);
                    }
                }
            }
        }


        /// <summary>
        /// Find all surcice that based on SOLVEVANConfigurationService port. On find process, virtual ports are not based on IConfigurationService, but on SOLVEVANVirtualMachineService ! 
        /// Moreover niprojectmanager will find all SOLVEVANConfigurationService and SOLVEVANVirtualMachineService for each machines
        /// </summary>
        public static Dictionary<ServiceIdentity,EndpointAddress> Search(params ServiceContractType[] searchTypes)
        {
            Dictionary<ServiceIdentity, EndpointAddress> result = new Dictionary<ServiceIdentity, EndpointAddress>();
            try
            {
                DiscoveryClient client = new DiscoveryClient(new UdpDiscoveryEndpoint());

                // Always searches for the base contract; searchTypes only filters afterwards on
                // the reported contract type.
                FindCriteria criteria = new FindCriteria(typeof(SolveVanServiceBase));
                criteria.Duration = TimeSpan.FromSeconds(5);
                // Blocks the caller for up to the five second window, then queries every endpoint
                // one by one.
                FindResponse findResponse;
                try
                {
                    findResponse = client.Find(criteria);
                }
                catch
                {
                    ((ICommunicationObject)client).Abort();
                    throw;
                }
                client.Close();
                if (findResponse != null)
                {
                    HashSet<string> usefullParams = new HashSet<string>();
                    foreach (EndpointDiscoveryMetadata ep in findResponse.Endpoints)
                    {
                        try
                        {
                            // Get remote Identity
                            ChannelFactory<SolveVanServiceBase> factory = new ChannelFactory<SolveVanServiceBase>(new WSHttpBinding(), ep.Address);
                            ServiceIdentity identity;
                            try
                            {
                                identity = factory.CreateChannel().GetIdentity();
                            }
                            catch
                            {
                                factory.Abort();
                                throw;
                            }
                            factory.Close();

                            // A null or empty searchTypes keeps every service type.
                            if (searchTypes != null && searchTypes.Length > 0)
                            {
                                if (!searchTypes.Contains(identity.ServiceContract))
                                    continue;
                            }

                            // The first endpoint seen for a Guid wins; later endpoints with the
                            // same Guid are dropped. Null Guids are never deduplicated.
                            if (identity.Guid == null || !usefullParams.Contains(identity.Guid))
                            {
                                result.Add(identity,ep.Address);
                                if (identity.Guid != null)
                                {
                                    usefullParams.Add(identity.Guid);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // One unreachable endpoint is logged and skipped without ending the
                            // loop.
                            Log.WriteLog(ex);
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // Returns null, not an empty dictionary, when the discovery itself fails; callers
                // must check for it.
                return null;
            }
        }

        /// <summary>
        /// Invoked when a service is found
        /// </summary>
        private static void ClientFindProgressChanged(object sender, FindProgressChangedEventArgs e)
        {
            ServiceIdentity foundService = null;
            try
            {
                // Get remote Identity
                ChannelFactory<SolveVanServiceBase> factory = new ChannelFactory<SolveVanServiceBase>(new WSHttpBinding(), e.EndpointDiscoveryMetadata.Address);
                try
                {
                    foundService = factory.CreateChannel().GetIdentity();
                }
                catch
                {
                    factory.Abort();
                    throw;
                }
                factory.Close();

                // Keeps one entry per machine Guid; an identity equal as a key but with a new Guid
                // still makes Add throw, which is logged.
                if (foundService.Guid == null || !foundServiceGuidList.Contains(foundService.Guid))
                {
                    // Add services to list
                    FoundServices.Add(foundService, e.EndpointDiscoveryMetadata.Address);
                    if (foundService.Guid != null)
                    {
                        foundServiceGuidList.Add(foundService.Guid);
                    }

                    // Process found services
                    foundCount++;
                    if (onReportSearchProgress != null)
                    {
                        onReportSearchProgress(null, new ProgressChangedEventArgs(foundCount, null));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Invoked when find complete
        /// </summary>
        private static void ClientFindCompleted(object sender, FindCompletedEventArgs e)
        {
            // Clear discovery client
            discoveryClient.FindCompleted -= ClientFindCompleted;
            discoveryClient.FindProgressChanged -= ClientFindProgressChanged;
            try
            {
                discoveryClient.Close();
            }
            catch (Exception)
            {
                ((ICommunicationObject)discoveryClient).Abort();
            }
            // Process compete search action
            if (onReportSearchEnd != null)
            {
                // A cancelled search raises no end event but still clears the searching flag
                // below.
                if (!e.Cancelled)
                {
                    onReportSearchEnd(null, new RunWorkerCompletedEventArgs(FoundServices, null, false));
                }
            }
            searching = false;
        }

        /// <summary>
        /// Create a proxy for Configuration service
        /// </summary>
        public static SolveVanServiceBase CreateChannel(EndpointAddress ep)
        {
            // Prepare an endpoint
            EndpointAddress configEp = ToConfigEndpointAddress(ep);

            // Configure channel
            ChannelFactory<SolveVanServiceBase> factory = new ChannelFactory<SolveVanServiceBase>(new WSHttpBinding() 
            { 
                SendTimeout = TimeSpan.FromSeconds(120) 
            }, configEp);
            // The 120 second send timeout covers slow configuration calls; the factory is
            // released when the channel closes.
            SolveVanServiceBase channel = factory.CreateChannel();
            ((ICommunicationObject)channel).Closed += delegate { factory.Abort(); };
            return channel;
        }

        /// <summary>
        /// Ask remote service configuration
        /// </summary>
        public static BaseServiceParams GetConfiguration(EndpointAddress ep)
        {
            SolveVanServiceBase channel = CreateChannel(ep);

            // Throws InvalidCastException if the returned object is not a BaseServiceParams.
            try
            {
                return (BaseServiceParams)channel.GetConfiguration();
            }
            finally
            {
                CloseChannel(channel);
            }
        }

        /// <summary>
        /// Send to remote service a new configuration and save the config file
        /// </summary>
        public static bool SetConfiguration(EndpointAddress ep, object newConf)
        {
            SolveVanServiceBase channel = CreateChannel(ep);

            try
            {
                return channel.SetConfiguration(newConf);
            }
            finally
            {
                CloseChannel(channel);
            }
        }

        /// <summary>
        /// Reads diagnostics from the configuration endpoint derived from ep, using the 120 second
        /// timeout.
        /// </summary>
        public static ServiceDiagnostics GetDiagnostic(EndpointAddress ep)
        {
            SolveVanServiceBase channel = CreateChannel(ep);

            try
            {
                return channel.GetDiagnostic();
            }
            finally
            {
                CloseChannel(channel);
            }
        }

        /// <summary>
        /// Close a channel, aborting it when it is faulted
        /// </summary>
        private static void CloseChannel(SolveVanServiceBase channel)
        {
            ICommunicationObject communication = (ICommunicationObject)channel;
            if (communication.State == CommunicationState.Faulted)
            {
                communication.Abort();
            }
            else
            {
                communication.Close();
            }
        }

        /// <summary>
        /// Convert any endpoint by replacing its last path segment
        /// with SOLVEVANConfigurationService, keeping scheme, host and port
        /// </summary>
        /// <param name="source">Source endpoint</param>
        /// <returns></returns>
        public static EndpointAddress ToConfigEndpointAddress(EndpointAddress source)
        {
                Uri baseUri = source.Uri;
                UriBuilder sourceUri = new UriBuilder(baseUri.Scheme, baseUri.Host, baseUri.Port);
                int index = 0;

                // Remove the last segment of the URI
                for (index = 1; index < baseUri.Segments.Count() - 1; index++)
                {
                    // Starts at 1 to skip the root "/" segment and stops before the last segment,
                    // which is the one replaced.
                    sourceUri.Path += baseUri.Segments[index];
                }
                sourceUri.Path += "SOLVEVANConfigurationService";
                return new EndpointAddress(sourceUri.ToString());
        }

        /// <summary>
        /// Convert any endpoint by replacing its last path segment
        /// with SOLVEVANVirtualMachineService, keeping scheme, host and port
        /// </summary>
        /// <param name="source">Source endpoint</param>
        /// <returns></returns>
        public static EndpointAddress ToServiceEndpointAddress(EndpointAddress source)
        {
            // Same path rewrite as ToConfigEndpointAddress, ending in the virtual machine service
            // name instead; query and fragment of the source are dropped.
            Uri baseUri = source.Uri;
            UriBuilder sourceUri = new UriBuilder(baseUri.Scheme, baseUri.Host, baseUri.Port);
            int index = 0;

            // Remove the last segment of the URI
            for (index = 1; index < baseUri.Segments.Count() - 1; index++)
            {
                sourceUri.Path += baseUri.Segments[index];
            }
            sourceUri.Path += "SOLVEVANVirtualMachineService";
            return new EndpointAddress(sourceUri.ToString());
        }
        #endregion Methods
    }
}
