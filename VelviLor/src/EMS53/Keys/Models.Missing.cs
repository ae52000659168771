using System;
using System.IO;
using Newtonsoft.Json;

// EMS 5.3 key models and the key client that EMS53Helper and the key models name but that did not come.
namespace VelviLor.EMS53.Keys
{
    /// <summary>The update request of a key, of which FetchUpdates sends the key's id.</summary>
    public class FetchUpdatesBody
    {
        [JsonProperty("haspscope", NullValueHandling = NullValueHandling.Ignore)]
        public FetchUpdatesBodyHaspscope Haspscope { get; set; }
    }

    public class FetchUpdatesBodyHaspscope
    {
        [JsonProperty("hasp", NullValueHandling = NullValueHandling.Ignore)]
        public FetchUpdatesBodyHasp Hasp { get; set; }
    }

    public class FetchUpdatesBodyHasp
    {
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }
    }

    /// <summary>A file the service answers with; FetchUpdates reads its stream.</summary>
    public class FileResponse
    {
        public Stream Stream { get; set; }
    }

    /// <summary>
    /// The key client of the EMS 5.3 service. Only the call EMS53Helper makes is written; no part holds its request
    /// (path and method), so it cannot be sent.
    /// </summary>
    public class KeysApiClt : ApiClt
    {
        private string _baseUrl;
        private System.Net.Http.HttpClient _httpClient;

        public KeysApiClt(string baseUrl, System.Net.Http.HttpClient httpClient)
        {
            _baseUrl = baseUrl;
            _httpClient = httpClient;
        }

        public virtual FileResponse LatestV2CP(string keyId)
        {
            throw new NotSupportedException("The request of the EMS 5.3 operation LatestV2CP is in no part of the commit.");
        }
    }

    // Only stands as a member type: nothing reads a member of it.
    public class KeyMemoryFiles { }
}
