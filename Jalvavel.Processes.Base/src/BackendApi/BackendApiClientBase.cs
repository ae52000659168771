/*
 * Holds the backend API base address shared by its subclasses, plus the login payload type. The
 * constructor prefers a full URL from the BaseUrlAPIAzur parameter and otherwise builds an http
 * URI from the default server and port. SetServer and SetPort later rebuild the address from the
 * server and port alone.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Param;
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Jalvavel.Processes.Base.BackendApi
{
    [DebuggerDisplay("baseAddress={this.baseAddress}")]
    public abstract partial class BackendApiClientBase
    {
        /// <summary>
        /// The JsonProperty attributes fix the serialized names, so renaming a property does not
        /// change the JSON sent.
        /// </summary>
        public class LoginParams
        {
            /// <summary>
            /// E-mail or user name
            /// </summary>
            [JsonProperty("username")]
            public string Username { get; set; }

            [JsonProperty("password")]
            public string Password { get; set; }

            [JsonProperty("grant_type")]
            public string GrantType { get; set; }

            [JsonProperty("domain")]
            public string Domain { get; set; }
        }

        /// <summary>
        /// Set once in the constructor and replaced by SetServer or SetPort.
        /// </summary>
        protected Uri baseAddress;
        protected string serverAddress = "srv-rendadex";
        protected int webApiPort = 2000;
        protected string apiRootAddress = "api/rendadex";

        public BackendApiClientBase()
        {
            // A missing setting falls back to an empty string, so the check below picks the
            // default address.
            var apiUri = Param_Factory.ValeurParam("BaseUrlAPIAzur",string.Empty).ToStringValue();

            if(!string.IsNullOrWhiteSpace(apiUri))
            {
                // The configured URL is used as given; an invalid value makes the Uri constructor
                // throw.
                baseAddress = new Uri(apiUri);    
            }
            else
            {
                baseAddress = new Uri(string.Format("http://{0}:{1}/", serverAddress, webApiPort));
            }
        }

        public void SetServer(string serverAddress)
        {
            this.serverAddress = serverAddress;
            // This discards any configured URL and forces http; calling SetPort(8080) afterwards
            // keeps this server and changes only the port.
            baseAddress = new Uri(string.Format("http://{0}:{1}/", this.serverAddress, webApiPort));
        }

        public void SetPort(int port)
        {
            webApiPort = port;
            baseAddress = new Uri(string.Format("http://{0}:{1}/", serverAddress, webApiPort));
        }
    }
}
