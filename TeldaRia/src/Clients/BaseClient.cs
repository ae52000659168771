using TeldaRia.ServiceContracts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Discovery;
using ValvoNia.Base;

namespace TeldaRia.Clients
{
    /// <summary>
    /// Abstract class for searching a service on a network 
    /// with Discovery client
    /// </summary>
    /// <typeparam name="I">Service type</typeparam>
    public abstract class BaseClient<I>
    {
        #region Members
        /// <summary>
        /// Number of services found on remote
        /// </summary>
        protected int foundCount;

        /// <summary>
        /// Searching progress
        /// </summary>
        protected bool searching;

        /// <summary>
        /// Discovery client to find services
        /// </summary>
        protected DiscoveryClient discoveryClient;

        /// <summary>
        /// Event invoked when searching progress changed
        /// </summary>
        protected ProgressChangedEventHandler onReportSearchProgress;

        /// <summary>
        /// Event invoked when searching complete
        /// </summary>
        protected RunWorkerCompletedEventHandler onReportSearchEnd;

        /// <summary>
        /// List of services found on search
        /// </summary>
        protected Dictionary<ServiceIdentity,EndpointAddress> foundServices = new Dictionary<ServiceIdentity, EndpointAddress>();

        /// <summary>
        /// List of services found on search
        /// </summary>
        public Dictionary<ServiceIdentity,EndpointAddress> FoundServices
        {
            get { return foundServices; }
            set { foundServices = value; }
        }
        #endregion Members

        #region Events
        /// <summary>
        /// Register an event on searching progress changed
        /// </summary>
        public event ProgressChangedEventHandler ReportSearchProgress
        {
            add { onReportSearchProgress += value; }
            remove { onReportSearchProgress -= value; }
        }

        /// <summary>
        /// Register an event on searching complete
        /// </summary>
        public event RunWorkerCompletedEventHandler ReportSearchEnd
        {
            add { onReportSearchEnd += value; }
            remove { onReportSearchEnd -= value; }
        }

        #endregion Events

        #region Methods
        /// <summary>
        /// Start search for remote services
        /// </summary>
        public void BeginSearch()
        {
            // A second call while a search runs is ignored; the flag is cleared only in the
            // completion handler, so a search that never completes blocks all later ones.
            if (!searching)
            {
                searching = true;
                // Clear list of services found
                foundServices.Clear();
                // Start searching thread
                FindServicesAddress();
            }
        }
        
        /// <summary>
        /// Start Find Async
        /// </summary>
        private void FindServicesAddress()
        {
            // The count restarts per search and is what progress handlers receive as the
            // percentage argument, so it is a plain number of services, not a percent.
            foundCount = 0;

            // Create discovery Client
            discoveryClient = new DiscoveryClient(new UdpDiscoveryEndpoint());
            // Register an event on find complete to clean list of receiver
            discoveryClient.FindCompleted += ClientFindCompleted;

            // Register an event on searching progress to increment list of receiver
            discoveryClient.FindProgressChanged += ClientFindProgressChanged;
            // Configure search type and duration
            FindCriteria criteria = new FindCriteria(typeof(I));
            // Results keep arriving for up to five seconds; the completion handler runs after that
            // window or an earlier end.
            criteria.Duration = TimeSpan.FromSeconds(5);
            // Find Async process
            discoveryClient.FindAsync(criteria);
        }

        /// <summary>
        /// Invoked when service are found
        /// </summary>
        private void ClientFindProgressChanged(object sender,FindProgressChangedEventArgs e)
        {
            // Any failure to reach or identify a found endpoint is only logged, so that endpoint
            // is left out and the search goes on.
            ServiceIdentity foundService = null;
            try
            {
                // Prepare an endpoint
                EndpointAddress configEp = ConfigurationClient.ToConfigEndpointAddress(e.EndpointDiscoveryMetadata.Address);

                // Get remote Identity
                ChannelFactory<SolveVanServiceBase> factory = new ChannelFactory<SolveVanServiceBase>(new WSHttpBinding(), configEp);
                // Identity is asked on the configuration endpoint of the same host, not on the
                // discovered address, since discovery is done for the contract type I.
                try
                {
                    foundService = factory.CreateChannel().GetIdentity();
                }
                finally
                {
                    factory.Abort();
                }

                // Add services to list
                foundServices.Add(foundService, e.EndpointDiscoveryMetadata.Address);

                // Process found services
                foundCount++;
                // Progress is reported only after the service was added, so a duplicate identity
                // key makes Add throw, which is logged and sends no progress.
                if (onReportSearchProgress != null)
                {
                    onReportSearchProgress(null, new ProgressChangedEventArgs(foundCount, null));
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
        private void ClientFindCompleted(object sender, FindCompletedEventArgs e)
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
                // The dictionary passed is the live member, not a copy; the next search clears it,
                // so handlers keeping it see it emptied.
                onReportSearchEnd(null, new RunWorkerCompletedEventArgs(FoundServices, null, false));
            }
            // Cleared last so a handler that starts a new search from the end event is ignored
            // while this one is still flagged running.
            searching = false;
        }
        #endregion Methods

    }
}
