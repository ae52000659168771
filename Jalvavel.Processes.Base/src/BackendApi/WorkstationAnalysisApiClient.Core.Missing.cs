namespace Jalvavel.Processes.Base.BackendApi
{
    // The NSwag-generated constructor and fields of this client did not come with the commit: they keep the
    // HttpClient and the serializer settings as the other generated clients (TrackingApiClient.cs) do.
    public partial class WorkstationAnalysisApiClient
    {
        private System.Net.Http.HttpClient _httpClient;
        private System.Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;

        public WorkstationAnalysisApiClient(System.Net.Http.HttpClient httpClient)
        {
            _httpClient = httpClient;
            _settings = new System.Lazy<Newtonsoft.Json.JsonSerializerSettings>(CreateSerializerSettings, true);
        }

        private Newtonsoft.Json.JsonSerializerSettings CreateSerializerSettings()
        {
            return new Newtonsoft.Json.JsonSerializerSettings();
        }

        protected Newtonsoft.Json.JsonSerializerSettings JsonSerializerSettings
        {
            get { return _settings.Value; }
        }
    }
}
