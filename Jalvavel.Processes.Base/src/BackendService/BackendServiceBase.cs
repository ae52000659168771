using ValvoNia.Base.Extensions;
using NormeLin.Base.Param;
using System;

namespace Jalvavel.Processes.Base.BackendService {
    /// <summary>
    /// The base class for sp.processes interface handling the connection via Backend Service.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("baseAddress={this.baseAddress}")]
    public abstract class BackendServiceBase {

        /// <summary>
        /// Root-Adresse aller Webservice-Endpunkte.
        /// </summary>
        internal const string BACKEND_SERVICE_API_ROOT_ADDRESS = "/sp/backend/";

        /// <summary>
        /// Name des Http-Headers mit dem Api-Schlüssel für den Zugriff.
        /// Kann über <see cref="NormeLin.Base.Param.Definition.ApiKeySp_BackendService_AccessBase64"/> konfiguriert werden.
        /// </summary>
        protected const string BACKEND_SERVICE_API_KEY_HEADER = "X-Api-Key";

        /// <summary>
        /// Die Basis-Adresse des Api environments.
        /// </summary>
        protected Uri baseAddress;

        /// <summary>
        /// Die Server-Adresse des Api environments.
        /// </summary>
        protected string serverAddress = "localhost";

        /// <summary>
        /// Der Port des Server-Api.
        /// </summary>
        protected int webApiPort = 7100;


        /// <summary>
        /// Die Konstruktor Methode.
        /// </summary>
        public BackendServiceBase()
        {
            // An empty setting keeps the defaults localhost:7100 over http.
            var addressSetting = Param_Factory.ValeurParam(Definition.BackendUrlSp, string.Empty).ToStringValue();
            var scheme = Uri.UriSchemeHttp;
            if(!string.IsNullOrWhiteSpace(addressSetting))
            {
                // Throws UriFormatException if the setting is not an absolute URI.
                var serverUri = new Uri(addressSetting);
                if (string.Equals(serverUri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
                    scheme = Uri.UriSchemeHttps;

                if (!string.IsNullOrEmpty(serverUri.Host))
                    this.serverAddress = serverUri.Host;

                int port = serverUri.Port;
                // Port 7000 in the setting is ignored and keeps 7100; an address without an
                // explicit port yields the scheme default, e.g. 80 or 443, which is used as is.
                if (port != 7000)
                    this.webApiPort = port;
            }

            this.baseAddress = new Uri($"{scheme}://{this.serverAddress}:{this.webApiPort.ToString()}{BackendServiceBase.BACKEND_SERVICE_API_ROOT_ADDRESS}");
        }

        public void SetServer(string serverAddress)
        {
            // The scheme chosen in the constructor is kept; only host or port changes.
            var scheme = this.baseAddress?.Scheme ?? Uri.UriSchemeHttp;
            this.serverAddress = serverAddress;
            this.baseAddress = new Uri($"{scheme}://{this.serverAddress}:{this.webApiPort.ToString()}{BackendServiceBase.BACKEND_SERVICE_API_ROOT_ADDRESS}");
        }

        public void SetPort(int port)
        {
            var scheme = this.baseAddress?.Scheme ?? Uri.UriSchemeHttp;
            this.webApiPort = port;
            this.baseAddress = new Uri($"{scheme}://{this.serverAddress}:{this.webApiPort.ToString()}{BackendServiceBase.BACKEND_SERVICE_API_ROOT_ADDRESS}");
        }

    }
}
