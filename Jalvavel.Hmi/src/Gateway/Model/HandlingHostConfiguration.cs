using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>Configuration of host in handling cell.</summary>
    public class HandlingHostConfiguration
    {
        /// <summary>
        /// This key is used both for reading and for writing the host object.
        /// </summary>
        private const string s_idJsonProperty = "id";
        private const string s_ipAddressJsonProperty = "ipAddress";
        private readonly int m_id;
        private readonly string m_ipAddress;

        /// <summary>Configuration of host in handling cell.</summary>
        /// <param name="id">Host identifier.</param>
        /// <param name="ipAddress">Host ip address.</param>
        [JsonConstructor]
        public HandlingHostConfiguration(
            [JsonProperty(s_idJsonProperty)] int id,
            [JsonProperty(s_ipAddressJsonProperty)] string ipAddress)
        {
            // Values are fixed at construction and exposed read-only. The address string is kept
            // as given and is never parsed or checked.
            m_id = id;
            m_ipAddress = ipAddress;
        }

        /// <summary>Gets the host identifier.</summary>
        /// <value>The host identifier.</value>
        [JsonProperty(s_idJsonProperty)]
        public int Id => m_id;

        /// <summary>Gets the host ip address.</summary>
        /// <value>The host ip address.</value>
        [JsonProperty(s_ipAddressJsonProperty)]
        public string IpAddress => m_ipAddress;
    }
}
