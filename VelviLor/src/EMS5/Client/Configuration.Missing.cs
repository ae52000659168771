using System;
using System.Collections.Generic;

namespace VelviLor.EMS5.Client
{
    /// <summary>
    /// The settings that the EMS REST clients share: the service's base path, the Basic credentials, the default
    /// headers and the ApiClient that sends the requests. Setting BasePath makes a new ApiClient for that path.
    /// </summary>
    public partial class Configuration : IReadableConfiguration
    {
        public const string ISO8601_DATETIME_FORMAT = "o";

        /// <summary>
        /// Turns a failed answer into an ApiException: any status of 400 and above carries the body the server
        /// sent; status 0 (no answer at all) carries the transport's error message. Other answers give null.
        /// </summary>
        public static readonly ExceptionFactory DefaultExceptionFactory = (methodName, response) =>
        {
            var status = (int)response.StatusCode;
            if (status >= 400)
                return new ApiException(status, String.Format("Error calling {0}: {1}", methodName, response.Content), response.Content);
            if (status == 0)
                return new ApiException(status, String.Format("Error calling {0}: {1}", methodName, response.ErrorMessage), response.ErrorMessage);
            return null;
        };

        private static Configuration _globalConfiguration;

        public static Configuration Default
        {
            get { return _globalConfiguration ?? (_globalConfiguration = new Configuration()); }
            set { _globalConfiguration = value; }
        }

        private string _basePath = "http://localhost/";
        private ApiClient _apiClient;
        private IDictionary<string, string> _defaultHeaderMap = new Dictionary<string, string>();

        public Configuration()
        {
            this.ApiKey = new Dictionary<string, string>();
            this.ApiKeyPrefix = new Dictionary<string, string>();
            this.UserAgent = "Swagger-Codegen/1.0.0/csharp";
            this.Timeout = 100000;
        }

        public virtual string BasePath
        {
            get { return _basePath; }
            set
            {
                _basePath = value;
                _apiClient = new ApiClient(this);
            }
        }

        public virtual ApiClient ApiClient
        {
            get { return _apiClient ?? (_apiClient = new ApiClient(this)); }
            set { _apiClient = value; }
        }

        public virtual IDictionary<string, string> DefaultHeader
        {
            get { return _defaultHeaderMap; }
            set { _defaultHeaderMap = value; }
        }

        public void AddDefaultHeader(string key, string value)
        {
            _defaultHeaderMap[key] = value;
        }

        /// <summary>Timeout of a request, in milliseconds.</summary>
        public virtual int Timeout { get; set; }

        public virtual string UserAgent { get; set; }

        public virtual string Username { get; set; }

        public virtual string Password { get; set; }

        public virtual string AccessToken { get; set; }

        public virtual IDictionary<string, string> ApiKey { get; set; }

        public virtual IDictionary<string, string> ApiKeyPrefix { get; set; }

        public virtual string TempFolderPath { get; set; }

        public virtual string DateTimeFormat { get; set; } = ISO8601_DATETIME_FORMAT;

        public string GetApiKeyWithPrefix(string apiKeyIdentifier)
        {
            string apiKeyValue;
            ApiKey.TryGetValue(apiKeyIdentifier, out apiKeyValue);
            string apiKeyPrefix;
            if (ApiKeyPrefix.TryGetValue(apiKeyIdentifier, out apiKeyPrefix))
                return apiKeyPrefix + " " + apiKeyValue;
            return apiKeyValue;
        }
    }
}
