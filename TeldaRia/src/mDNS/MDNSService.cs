/*
 * Describes a service found over mDNS as a host, port, service folder, admin URL and backend flag.
 * Equality compares only HostName, ServiceName and IsBackendService, so two reports that differ
 * only in port or admin URL count as the same service.
 */
using System;
using System.Collections.Generic;

namespace TeldaRia.mDNS
{
    public class MDNSService : IEquatable<MDNSService>
    {
        private string hostName;
        private string port;
        private string serviceName;
        private string adminUrl;
        private bool isBackendService;

        public string HostName { get => hostName; set => hostName = value; }
        public string Port { get => port; set => port = value; }
        public string ServiceName { get => serviceName; set => serviceName = value; }
        public string AdminUrl { get => adminUrl; set => adminUrl = value; }
        public bool IsBackendService { get => isBackendService; set => isBackendService = value; }

        public override bool Equals(object obj)
        {
            return Equals(obj as MDNSService);
        }

        public bool Equals(MDNSService other)
        {
            return other != null &&
                   HostName == other.HostName &&
                   ServiceName == other.ServiceName &&
                   IsBackendService == other.IsBackendService;
        }

        /// <summary>
        /// Hashing HostName and ServiceName alone stays consistent with Equals; null names hash as
        /// 0, and the multiplications wrap in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 735311851;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(HostName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ServiceName);
            return hashCode;
        }

        public static bool operator ==(MDNSService left, MDNSService right)
        {
            // The default comparer handles nulls, so two null references compare equal and a null
            // never equals an instance.
            return EqualityComparer<MDNSService>.Default.Equals(left, right);
        }

        public static bool operator !=(MDNSService left, MDNSService right)
        {
            return !(left == right);
        }
    }
}
