/*
 * Finds controller backends on the local network over multicast DNS and reports each one through
 * the OnServiceDiscovered callback. The constructor wires a ServiceDiscovery on top of a
 * MulticastService, and StartDiscovery then starts listening and asks for all DNS-SD service
 * types. Instances whose name contains a controller-backend label get a follow-up SRV query. Every
 * received answer is scanned for TXT records that yield the reported host, port, folder and admin
 * URL. Dispose releases both services.
 */
using System;
using Makaretu.Dns;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Activation;

namespace TeldaRia.mDNS
{
    public class MDNSDiscoverer : IDisposable
    {
        private MulticastService multicastService;
        private ServiceDiscovery serviceDiscovery;
        /// <summary>
        /// Public delegate field that needs to be assigned before StartDiscovery, since answers
        /// arriving while it is null are dropped; it can fire repeatedly for the same service,
        /// because every matching answer is reported.
        /// </summary>
        public Action<MDNSService> OnServiceDiscovered;
        private bool disposed = false;

        public MDNSDiscoverer()
        {
            multicastService = new MulticastService(null);
            serviceDiscovery = new ServiceDiscovery(multicastService);

            serviceDiscovery.ServiceInstanceDiscovered += OnServiceInstanceDiscovered;
            multicastService.AnswerReceived += OnAnswerReceived;
        }

        public void StartDiscovery()
        {
            multicastService.Start();
            // The _services._dns-sd._udp.local PTR query is the standard DNS-SD enumeration of
            // service types; its answers feed ServiceDiscovery, which raises the instance events.
            multicastService.SendQuery("_services._dns-sd._udp.local", type: DnsType.PTR);
        }

        private void OnServiceInstanceDiscovered(object sender, ServiceInstanceDiscoveryEventArgs e)
        {
            var name = e.ServiceInstanceName.Labels;
            if (name.Any(s => s == "controller-backend"))
            {
                multicastService.SendQuery(e.ServiceInstanceName, type: DnsType.SRV);
            }
        }

        private void OnAnswerReceived(object sender, MessageEventArgs e)
        {
            // Only the additional section is searched, so TXT records sent in the answer section
            // are ignored; answers to any query pass through here, not just the SRV follow-ups.
            var txtRecords = e.Message.AdditionalRecords.Where(r => r.Type == DnsType.TXT);
            foreach (TXTRecord record in txtRecords) 
            {
                // Each key takes the first matching string and drops its prefix by length, for
                // example port=8080 becomes 8080; a missing key leaves null.
                var admin = record.Strings.Where(s => s.StartsWith("admin=")).Select(s => s.Substring(6)).FirstOrDefault();
                var port = record.Strings.Where(s => s.StartsWith("port=")).Select(s => s.Substring(5)).FirstOrDefault();
                var folder = record.Strings.Where(s => s.StartsWith("folder=")).Select(s => s.Substring(7)).FirstOrDefault();
                var version = record.Strings.Where(s => s.StartsWith("ver=")).Select(s => s.Substring(4)).FirstOrDefault();
                var hostName = record.Name.Labels.FirstOrDefault();

                // Admin URL, port and host name must all be non-blank before anything is reported;
                // folder may still be null.
                if (!string.IsNullOrWhiteSpace(admin))
                {
                    if (!string.IsNullOrWhiteSpace(port))
                    {
                        if (!string.IsNullOrWhiteSpace(hostName))
                        {
                            if ((OnServiceDiscovered != null))
                            {
                                OnServiceDiscovered(new MDNSService
                                {
                                    HostName = hostName,
                                    Port = port,
                                    ServiceName = folder,
                                    AdminUrl = admin,
                                    IsBackendService = version != null && version == "controller-backend"
                                });
                            }
                        }
                    }
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (this.disposed == false)
            {
                if (disposing)
                {
                    serviceDiscovery.Dispose();
                    multicastService.Dispose();
                }
                // Note disposing has been done.
                this.disposed = true;
            }
        }

        public void Dispose()
        {
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
