using System;
using System.IO;
using System.Linq;
using RestSharp;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Jalvavel.Hmi.Gateway.Client;
using Jalvavel.Hmi.Gateway.Api.Model;
using Jalvavel.Hmi.Gateway.Model;

namespace Jalvavel.Hmi.Gateway.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class GatewayApi : IGatewayApi, Jalvavel.Hmi.Gateway.Client.IApiAccessor
    {
        /// <summary>
        /// The field initializer returns null for every response, meaning "throw nothing". Every
        /// constructor replaces it with DefaultExceptionFactory.
        /// </summary>
        private Jalvavel.Hmi.Gateway.Client.ExceptionFactory _exceptionFactory = (name, response) => null;
        /// <summary>
        /// Starts at 0.0.0, which is below 1.27.0. Until GetVersion has run and parsed a version,
        /// GetTools and GetProgramCodeInfo use the pre-1.27.0 endpoints.
        /// </summary>
        Version _RensarenVersion = new Version(0, 0, 0);

        /// <summary>
        /// Initializes a new instance of the <see cref="GatewayApi"/> class.
        /// </summary>
        public GatewayApi() : this((string)null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GatewayApi"/> class
        /// using Configuration object
        /// </summary>
        /// <param name="basePath"></param>
        /// <returns></returns>
        public GatewayApi(String basePath)
        {
           // Per-instance settings are merged over GlobalConfiguration.Instance. Both clients are
           // built from the merged BasePath.
           Configuration = Jalvavel.Hmi.Gateway.Client.Configuration.MergeConfigurations(
               Jalvavel.Hmi.Gateway.Client.GlobalConfiguration.Instance,
               new Jalvavel.Hmi.Gateway.Client.Configuration { BasePath = basePath }
               );
            // The synchronous and asynchronous clients are separate instances with the same base
            // path. Only Client is used by the request helpers in this class.
            Client = new Jalvavel.Hmi.Gateway.Client.ApiClient(Configuration.BasePath);
            AsynchronousClient = new Jalvavel.Hmi.Gateway.Client.ApiClient(Configuration.BasePath);
            ExceptionFactory = Jalvavel.Hmi.Gateway.Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GatewayApi"/> class
        /// using Configuration object
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        /// <returns></returns>
        public GatewayApi(Jalvavel.Hmi.Gateway.Client.Configuration configuration)
        {
           // A null configuration is rejected before merging.
           if (configuration == null)
              throw new ArgumentNullException(nameof(configuration));

           Configuration = Jalvavel.Hmi.Gateway.Client.Configuration.MergeConfigurations(
               Jalvavel.Hmi.Gateway.Client.GlobalConfiguration.Instance,
               configuration
               );
            ExceptionFactory = Jalvavel.Hmi.Gateway.Client.Configuration.DefaultExceptionFactory;
            AsynchronousClient = new Jalvavel.Hmi.Gateway.Client.ApiClient(Configuration.BasePath);
            Client = new Jalvavel.Hmi.Gateway.Client.ApiClient(Configuration.BasePath);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GatewayApi"/> class
        /// using a Configuration object and client instance.
        /// </summary>
        /// <param name="client">The client interface for synchronous API access.</param>
        /// <param name="asyncClient">The client interface for asynchronous API access.</param>
        /// <param name="configuration">An instance of Configuration.</param>
        public GatewayApi(Jalvavel.Hmi.Gateway.Client.ISynchronousClient client,Jalvavel.Hmi.Gateway.Client.IAsynchronousClient asyncClient, Jalvavel.Hmi.Gateway.Client.IReadableConfiguration configuration)
        {
           if (client == null)
              throw new ArgumentNullException(nameof(client));

           if (asyncClient == null)
              throw new ArgumentNullException(nameof(asyncClient));

           if (configuration == null)
              throw new ArgumentNullException(nameof(configuration));

           // Injected instances are used as given and are not merged with
           // GlobalConfiguration.Instance, unlike the other constructors.
           Client = client;
            AsynchronousClient = asyncClient;
            Configuration = configuration;
            ExceptionFactory = Jalvavel.Hmi.Gateway.Client.Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// Gets the async client.
        /// </summary>
        /// <value>The async client</value>
        public Jalvavel.Hmi.Gateway.Client.IAsynchronousClient AsynchronousClient { get; set; }

        /// <summary>
        /// Gets the sync client.
        /// </summary>
        /// <value>The sync client.</value>
        public Jalvavel.Hmi.Gateway.Client.ISynchronousClient Client { get; set; }

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        /// <value>The base path</value>
        public String GetBasePath()
        {
            return this.Configuration.BasePath;
        }

        /// <summary>
        /// Gets or sets the configuration object
        /// </summary>
        /// <value>An instance of the Configuration</value>
        public Jalvavel.Hmi.Gateway.Client.IReadableConfiguration Configuration { get; set; }

        /// <summary>
        /// Provides a factory method hook for the creation of exceptions.
        /// </summary>
        public Jalvavel.Hmi.Gateway.Client.ExceptionFactory ExceptionFactory
        {
            get
            {
                // A delegate with more than one target would leave it unclear which exception to
                // throw. Such a delegate is rejected every time the getter runs, including inside
                // each Request call.
                if (_exceptionFactory != null && _exceptionFactory.GetInvocationList().Length > 1)
                {
                    throw new InvalidOperationException("Multicast delegate for ExceptionFactory is unsupported.");
                }
                return _exceptionFactory;
            }
            set { _exceptionFactory = value; }
        }

        /// <summary>
        /// Only GetVersion sets this. Callers that rely on the newer endpoints must call GetVersion
        /// first.
        /// </summary>
        public Version RensarenVersion
        {
            get
            {
                return _RensarenVersion;
            }
            private set
            {
                _RensarenVersion = value;
            }
        }

        /// <summary>
        /// Sends a GET and returns the deserialized body. Request, Request2 and Request3 below
        /// follow the same steps but send PUT, PATCH and POST. The operation name comes from
        /// CallerMemberName, so renaming a public method also changes the name passed to
        /// ExceptionFactory and written to options.Operation.
        /// </summary>
        private T Request<T>(string uri, int operationIndex = 0, string[] contentTypes = null, string[] accepts = null, Jalvavel.Hmi.Gateway.Client.Multimap<string, string> queryParams = null, object body = null, [CallerMemberName] string operation = null)
        {
            var options = new Jalvavel.Hmi.Gateway.Client.RequestOptions();

            var contentType = Jalvavel.Hmi.Gateway.Client.ClientUtils.SelectHeaderContentType(contentTypes);
            // The Content-Type header is added only when the helper selects a value from
            // contentTypes.
            if (contentType != null)
                options.HeaderParameters.Add("Content-Type", contentType);

            var accept = Jalvavel.Hmi.Gateway.Client.ClientUtils.SelectHeaderAccept(accepts);
            if (accept != null)
                options.HeaderParameters.Add("Accept", accept);
                            // The body is assigned for every GET. Callers of Request<T> in this
                            // class do not pass one.
                            options.Data = body;

            // Without query parameters the URI is sent without a query string.
            if (queryParams != null)
                options.QueryParameters.Add(queryParams);

            options.Operation = "GatewayApi." + operation;
            options.OperationIndex = operationIndex;

            var response = this.Client.Get<T>(uri, options, this.Configuration);

            // The getter runs twice here, and each time it can throw for a multicast delegate.
            // When the factory is null or returns null, the response is accepted whatever its
            // status.
            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(operation, response);
                if (exception != null) throw exception;
            }

            // When no exception was raised, Data can be null or default(T). Callers such as
            // GetVersion and GetProgramCodeInfo guard with null-conditionals for that reason.
            return response.Data;
        }

        private void Request(string uri, int operationIndex = 0, string[] contentTypes = null, string[] accepts = null, object body = null, [CallerMemberName] string operation = null)
        {
            var options = new Jalvavel.Hmi.Gateway.Client.RequestOptions();

            var contentType = Jalvavel.Hmi.Gateway.Client.ClientUtils.SelectHeaderContentType(contentTypes);
            if (contentType != null)
                options.HeaderParameters.Add("Content-Type", contentType);

            var accept = Jalvavel.Hmi.Gateway.Client.ClientUtils.SelectHeaderAccept(accepts);
            if (accept != null)
                options.HeaderParameters.Add("Accept", accept);

            options.Data = body;

            options.Operation = "GatewayApi." + operation;
            options.OperationIndex = operationIndex;

            // The PUT response body is read as object and discarded. Only the exception check uses
            // the response.
            var response = this.Client.Put<object>(uri, options, this.Configuration);


            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(operation, response);
                if (exception != null) throw exception;
            }

        }

        private T Request2<T>(string uri, int operationIndex = 0, string[] contentTypes = null, string[] accepts = null, object body = null, [CallerMemberName] string operation = null)
        {
            var options = new Jalvavel.Hmi.Gateway.Client.RequestOptions();

            var contentType = Jalvavel.Hmi.Gateway.Client.ClientUtils.SelectHeaderContentType(contentTypes);
            if (contentType != null)
                options.HeaderParameters.Add("Content-Type", contentType);

            var accept = Jalvavel.Hmi.Gateway.Client.ClientUtils.SelectHeaderAccept(accepts);
            if (accept != null)
                options.HeaderParameters.Add("Accept", accept);

            options.Data = body;

            options.Operation = "GatewayApi." + operation;
            options.OperationIndex = operationIndex;

            // Used for calls that send a filter or payload in a PATCH body and read a typed result
            // back.
            var response = this.Client.Patch<T>(uri, options, this.Configuration);


            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(operation, response);
                if (exception != null) throw exception;
            }

            return response.Data;
        }

        private T Request3<T>(string uri, int operationIndex = 0, string[] contentTypes = null, string[] accepts = null, object body = null, [CallerMemberName] string operation = null)
        {
            var options = new Jalvavel.Hmi.Gateway.Client.RequestOptions();

            var contentType = Jalvavel.Hmi.Gateway.Client.ClientUtils.SelectHeaderContentType(contentTypes);
            if (contentType != null)
                options.HeaderParameters.Add("Content-Type", contentType);

            var accept = Jalvavel.Hmi.Gateway.Client.ClientUtils.SelectHeaderAccept(accepts);
            if (accept != null)
                options.HeaderParameters.Add("Accept", accept);

            options.Data = body;

            options.Operation = "GatewayApi." + operation;
            options.OperationIndex = operationIndex;

            // POST is used for login and import, where the body creates or submits data.
            var response = this.Client.Post<T>(uri, options, this.Configuration);


            if (ExceptionFactory != null)
            {
                Exception exception = ExceptionFactory(operation, response);
                if (exception != null) throw exception;
            }

            return response.Data;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of String</returns>
        public string GetVersion(int operationIndex = 0)
        {
            Jalvavel.Hmi.Gateway.Model.RensarenVersionInfo response = null;

            try
            {
                response = Request<Jalvavel.Hmi.Gateway.Model.RensarenVersionInfo>(
                            "/versionInfo",
                            operationIndex,
                            new string[] { },
                            new string[] { "text/plain;charset=UTF-8", "application/json;charset=UTF-8" });
                // The null-conditional covers a request that returned no body.
                if (!string.IsNullOrWhiteSpace(response?.BEVersion))
                {
                    // RensarenVersion changes only when BEVersion is non-blank and parses as a
                    // Version. A string such as "1.27.0-beta" makes new Version throw. The empty
                    // catch absorbs that, so RensarenVersion keeps its previous value and the old
                    // endpoints stay selected.
                    RensarenVersion = new Version(response?.BEVersion);
                }
            }
            catch { }

            // Returns null after any failure, including transport errors and parse errors. No
            // exception reaches the caller.
            return response?.BEVersion;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="loginRequest"> (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of Login200Response</returns>
        public Jalvavel.Hmi.Gateway.Model.Login200Response Login(Jalvavel.Hmi.Gateway.Model.LoginRequest loginRequest = null, int operationIndex = 0)
        {

            // loginRequest may be null. The request is then sent without a body.
            return Request3<Jalvavel.Hmi.Gateway.Model.Login200Response>(
                "/login",
                operationIndex,
                new String[] { "application/json" },
                new String[] { "application/json" },
                body: loginRequest
            );
        }

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of AlarmToShowResponse</returns>
        public Jalvavel.Hmi.Gateway.Model.AlarmToShowResponse GetAlarmsToShow(int operationIndex = 0)
        {

            return Request<Jalvavel.Hmi.Gateway.Model.AlarmToShowResponse>(
                "/notifications/alarmsToShow",
                operationIndex,
                new string[] { },
                new string[] { "application/json" }
            );
        }

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of GetStatus200Response</returns>
        public Jalvavel.Hmi.Machine.Model.GetStatus200Response GetStatus(int operationIndex = 0)
        {

            return Request<Jalvavel.Hmi.Machine.Model.GetStatus200Response>(
                "/machine/status",
                operationIndex,
                new string[] { },
                new string[] { "application/json" }
            );
        }

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of JObject</returns>
        public JObject GetMachineSetup(int operationIndex = 0)
        {

            return Request<JObject>(
                "/machine/setups/active",
                operationIndex,
                new string[] { },
                new string[] { "application/json" }
            );
        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"> (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of String</returns>
        public Jalvavel.Hmi.Gateway.Model.ResponseModel<Jalvavel.Hmi.Gateway.Model.TaskInfo> Import(object body = null, int operationIndex = 0)
        {
            // The body goes out as application/octet-stream. The result is a ResponseModel
            // wrapping TaskInfo.
            return Request3<Jalvavel.Hmi.Gateway.Model.ResponseModel<Jalvavel.Hmi.Gateway.Model.TaskInfo>>(
                "/import",
                operationIndex,
                new String[] { "application/octet-stream" },
                new String[] { "application/octet-stream" },
                 body: body);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="recordType">type of data to return Options: Pockets/Steps/Feeder </param>
        /// <param name="filter">Filter of RTM backlog record as OData string. Available fields: project, jobNumber, treePath, nestProjectGuid, nestingId, programId, placementTime refNo, material, stockNo, durability, diameter, widthA, widthB, heightA, heightB, heightC, uniqueId, quantity, spareQuantity, remaining, pieceId, processQuantity, complete, macroId, remainingCut, plannedCutTime, pocketNr, position, startPosition, placementOrder, rectangleX, rectangleY, rectangleWidth, rectangleHeight, generatedPieceId, skeletonId, skeletonHeight, skeletonWidth, skeletonX, skeletonY, skeletonOffsetX, skeletonOffsetY, workAreaId, placedStatus, unplaceInfo, isDroppedQuantity, ignoreRestCutCalc, feederType, movementType, changed</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of List&lt;RTMRecord&gt;</returns>
        public List<Jalvavel.Hmi.Machine.Model.RTMRecord> GetRTMBackLogs(int recordType, string filter, int operationIndex = 0)
        {
            // verify the required parameter 'filter' is set
            if (filter == null)
                throw new Jalvavel.Hmi.Gateway.Client.ApiException(400, "Missing required parameter 'filter' when calling Machine.PLM");


            // By this point filter is non-null, so the query map is always built. Only the filter
            // is sent as a query parameter; recordType goes into the path.
            var queryParams = filter != null ? Jalvavel.Hmi.Gateway.Client.ClientUtils.ParameterToMultiMap("", "filter", filter) : null;

            return Request<List<Jalvavel.Hmi.Machine.Model.RTMRecord>>(
                "/machine/rtmBacklogs/" + Jalvavel.Hmi.Gateway.Client.ClientUtils.ParameterToString(recordType),
                operationIndex,
                new string[] { },
                new String[] { "application/json" },
                queryParams
            );

        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="filter">Filter of Production log as OData string. Available fields: timestamp, code, project, unloadingDevice, unloadingQuantity, productStockNo, productMaterial, productDiameter, productThickness, heightC, widthA, widthB, productNotes, productBuildtimeId, productionWork, productionParameters, productNumber, requiredQuantity, requiredArea, producedQuantity producedArea, executionProtocol, executionProtocolValid, drawingType, drawingData, settingsUpdateId, stack, punchStatistics, nestResult, consumptionData feedback, dataFormatVersion, complete, unloadingComplete, jobStatus, jobProductionId</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of List&lt;ProductionFeedback&gt;</returns>
        public List<Jalvavel.Hmi.Logs.Model.ProductionFeedback> GetProductionLog(string filter = null, int operationIndex = 0)
        {


            // A null filter sends no query string, which requests the unfiltered log.
            var queryParams = filter != null ? Jalvavel.Hmi.Gateway.Client.ClientUtils.ParameterToMultiMap("", "filter", filter) : null;

            return Request<List<Jalvavel.Hmi.Logs.Model.ProductionFeedback>>(
                "/PLM/productionLog",
                operationIndex,
                new string[] { },
                new String[] { "text/plain;charset=UTF-8" },
                queryParams
            );

        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="conversionSystem">Filter of Tools as OData string</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of List&lt;ToolListRecord&gt;</returns>
        public List<Jalvavel.Hmi.Gateway.Model.ToolListRecord> GetTools(int conversionSystem = 1, int operationIndex = 0)
        {
            // Gateways older than 1.27.0 take the conversion system in the path. From 1.27.0 on,
            // "/tools" is used and conversionSystem is ignored. Version compares each part in
            // turn: 1.26.9 < 1.27.0 takes the old path. new Version("1.27") has Build -1, so it
            // also compares below 1.27.0 and takes the old path.
            return RensarenVersion < new Version(1, 27, 0) ? Request<List<Jalvavel.Hmi.Gateway.Model.ToolListRecord>>(
                "/machine/tools/" + Jalvavel.Hmi.Gateway.Client.ClientUtils.ParameterToString(conversionSystem),
                operationIndex,
                new string[] { },
                new string[] { "application/json" }
            ) : Request<List<Jalvavel.Hmi.Gateway.Model.ToolListRecord>>(
                "/tools",
                operationIndex,
                new string[] { },
                new string[] { "application/json" }
            );

        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="toolDetailFilter"> (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of ToolDetails</returns>
        public Jalvavel.Hmi.Gateway.Model.ToolDetails GetToolDetails(Jalvavel.Hmi.Gateway.Model.ToolDetailFilter toolDetailFilter = null, int operationIndex = 0)
        {

            // The filter travels in a PATCH body, not as query parameters.
            return Request2<Jalvavel.Hmi.Gateway.Model.ToolDetails>(
                "/tools/details",
                operationIndex,
                new String[] { "application/json" },
                new String[] { "application/json" },
                body: toolDetailFilter
            );
        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of List&lt;ToolHolderListRecord&gt;</returns>
        public List<Jalvavel.Hmi.Gateway.Model.ToolHolderListRecord> GetToolHolders(int operationIndex = 0)
        {

            return Request<List<Jalvavel.Hmi.Gateway.Model.ToolHolderListRecord>>(
                "machine/tools/Holders",
                operationIndex,
                new string[] { },
                new string[] { "application/json" }
            );

        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pLMToolTableFilter"> (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of List&lt;ToolTableRecord&gt;</returns>
        public List<Jalvavel.Hmi.Machine.Model.ToolTableRecord> GetToolRanges(Jalvavel.Hmi.Gateway.Model.PLMToolTableFilter pLMToolTableFilter = null, int operationIndex = 0)
        {

            return Request2<List<Jalvavel.Hmi.Machine.Model.ToolTableRecord>>(
                "/machine/tools/toolTable",
                operationIndex,
                new String[] { "application/json" },
                new String[] { "application/json" },
                body: pLMToolTableFilter
            );
        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="showFinished">Parameter to show finished preventive maintenance tasks</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of List&lt;MachineMaintenances&gt;</returns>
        public List<Jalvavel.Hmi.Gateway.Model.MachineMaintenances> GetRequiredMachineMaintenances(bool showFinished, int operationIndex = 0)
        {

            // No content types or accepts are given, so only the selection helpers decide the
            // headers.
            return Request<List<Jalvavel.Hmi.Gateway.Model.MachineMaintenances>>(
                "/PLM/machineMaintenances/" + Jalvavel.Hmi.Gateway.Client.ClientUtils.ParameterToString(showFinished),
                operationIndex);

        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of ProgramCodeInfoResponse</returns>
        public Jalvavel.Hmi.Gateway.Model.ProgramCodeInfo GetProgramCodeInfo(int operationIndex = 0)
        {
            // Before 1.27.0 the info comes wrapped in ProgramCodeInfoResponse and is unwrapped
            // through Result. The null-conditional returns null when that call yields no body.
            // From 1.27.0 on, "/PLM/programInfo" returns ProgramCodeInfo directly.
            return RensarenVersion < new Version(1, 27, 0) ? Request<Jalvavel.Hmi.Gateway.Model.ProgramCodeInfoResponse>(
                "/PLM/programCodeInfo",
                operationIndex)?.Result :
             Request<Jalvavel.Hmi.Gateway.Model.ProgramCodeInfo>(
                "/PLM/programInfo",
                operationIndex);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="profileFilter"> (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of ProfileDetails</returns>
        public Jalvavel.Hmi.Gateway.Model.ProfileDetails GetProfileDetails(Jalvavel.Hmi.Gateway.Model.ProfileFilter profileFilter = null, int operationIndex = 0)
        {

            return Request2<Jalvavel.Hmi.Gateway.Model.ProfileDetails>(
                "/profiles/details",
                operationIndex,
                new String[] { "application/json" },
                new String[] { "application/json" },
                body: profileFilter
            );
        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of ProfilingDataResponse</returns>
        public Jalvavel.Hmi.Gateway.Model.ProfilingDataResponse GetProfilingData(int operationIndex = 0)
        {
            return Request<Jalvavel.Hmi.Gateway.Model.ProfilingDataResponse>(
                "/machine/profilingData",
                operationIndex,
                new string[] { },
                new string[] { "application/json" }
            );

        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"></param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of LinearNesting</returns>
        public Jalvavel.Hmi.Gateway.Model.LinearNesting GetLinearNesting(long id, int operationIndex = 0)
        {

            return Request<Jalvavel.Hmi.Gateway.Model.LinearNesting>(
                "/profiles/linearNestings/" + Jalvavel.Hmi.Gateway.Client.ClientUtils.ParameterToString(id),
                operationIndex,
                new string[] { },
                new string[] { "application/json" }
            );
        }



        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pLMNotificationFilter"> (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of List&lt;PLMNotification&gt;</returns>
        public List<Jalvavel.Hmi.Gateway.Model.PLMNotification> GetAlarmLog(Jalvavel.Hmi.Gateway.Model.PLMNotificationFilter pLMNotificationFilter = null, int operationIndex = 0)
        {

            // A null filter sends a PATCH without a body.
            return Request2<List<Jalvavel.Hmi.Gateway.Model.PLMNotification>>(
                "/PLM/alarmLog",
                operationIndex,
                new String[] { "application/json" },
                new String[] { "application/json" },
                body: pLMNotificationFilter
            );
        }

        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="externalMessage">Message data object. Timestamp is in milliseconds to allow for old toast messages to be sent only through the Rensaren event bus. (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        public void PutToastMessage(Jalvavel.Hmi.Gateway.Model.ExternalMessage externalMessage = null, int operationIndex = 0)
        {

            // Sent as a PUT with no Accept type. Any response body is ignored.
            Request(
                "PLM/toast",
                operationIndex,
                new String[] { "application/json" },
                new String[] { }, externalMessage
            );

        }




        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of Dictionary&lt;Byte, HandlingElement[]&gt;</returns>
        public Dictionary<Byte, Jalvavel.Hmi.Gateway.Model.HandlingElement[]> GetHandlingPieces(int operationIndex = 0)
        {
            try
            {
                // The keys are Byte values, so the JSON object keys must parse as 0 to 255.
                return Request<Dictionary<Byte, Jalvavel.Hmi.Gateway.Model.HandlingElement[]>>(
                    "/machine/handling/pieces",
                    operationIndex);
            }
            catch (Jalvavel.Hmi.Gateway.Client.ApiException apiException) when (apiException.ErrorCode == (int)System.Net.HttpStatusCode.NotFound)
            {
                return new System.Collections.Generic.Dictionary<Byte, Jalvavel.Hmi.Gateway.Model.HandlingElement[]>();
            }
            catch (Jalvavel.Hmi.Gateway.Client.ApiException apiException)
            {
                // Any other ApiException is rethrown as HmiHelperException carrying only the
                // status code. The message and the original exception are not passed on.
                // Exceptions that are not ApiException propagate unchanged.
                throw new HmiHelperException((System.Net.HttpStatusCode)apiException.ErrorCode, "", "");
            }
        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of MachineConfiguration</returns>
        public Jalvavel.Hmi.Gateway.Model.MachineConfiguration GetMachineConfiguration(int operationIndex = 0)
        {
            return Request<Jalvavel.Hmi.Gateway.Model.MachineConfiguration>(
                    "/machine/machineConfiguration",
                    operationIndex,
                    new string[] { },
                    new string[] { "application/json" }
            );

        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of MachineMacrosConfiguration</returns>
        public Jalvavel.Hmi.Gateway.Model.MachineMacrosConfiguration GetMachineMacrosConfiguration(int operationIndex = 0)
        {
            return Request<Jalvavel.Hmi.Gateway.Model.MachineMacrosConfiguration>(
                "/machine/machineMacros",
                operationIndex);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of Dictionary&lt;String, String&gt;</returns>
        public Dictionary<String, String> GetMachineMacroImages(int macroType, int operationIndex = 0)
        {

            return Request<Dictionary<String, String>>(
                $"/machine/macroImages/{macroType}",
                operationIndex);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of PlantHandlingConfiguration</returns>
        public Jalvavel.Hmi.Gateway.Model.PlantHandlingConfiguration GetHandlingConfiguration(int operationIndex = 0)
        {

            return Request<Jalvavel.Hmi.Gateway.Model.PlantHandlingConfiguration>(
                "/machine/handling/configuration",
                operationIndex);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of Stream</returns>
        public System.IO.Stream GetFeasibilityBinaries(int operationIndex = 0)
        {
            // The result is a Stream. The caller owns it and should dispose it.
            return Request<System.IO.Stream>(
                "/machine/fbc",
                operationIndex
            );
        }



        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of List&lt;Culture&gt;</returns>
        public List<Jalvavel.Hmi.Gateway.Model.Culture> GetCultures(int operationIndex = 0)
        {

            return Request<List<Jalvavel.Hmi.Gateway.Model.Culture>>(
                "/translations",
                operationIndex,
                new string[] { },
                new string[] { "application/json" }
            );
        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="culture">Culture to retrieve</param>
        /// <param name="filter">Filter of translations as OData string (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of List&lt;Translation&gt;</returns>
        public List<Jalvavel.Hmi.Gateway.Model.Translation> GetTranslationsInner(string culture, string filter = null, int operationIndex = 0)
        {
            // verify the required parameter 'culture' is set
            if (string.IsNullOrWhiteSpace(culture))
                throw new Jalvavel.Hmi.Gateway.Client.ApiException(400, "Missing required parameter 'culture' when calling Translations.GetTranslations");


            // The filter is passed on even when it is null.
            var queryParams = Jalvavel.Hmi.Gateway.Client.ClientUtils.ParameterToMultiMap("", "filter", filter);

            // The culture goes into the path through ParameterToString and must be non-blank, as
            // checked above.
            return Request<List<Jalvavel.Hmi.Gateway.Model.Translation>>(
                "/translations/" + Jalvavel.Hmi.Gateway.Client.ClientUtils.ParameterToString(culture),
                operationIndex,
                new string[] { },
                new String[] { "application/json" },
                queryParams
            );

        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="parameterCodes">Array of parameter codes to be updated (optional, if null - all available parameters will be updated)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of Dictionary&lt;string, MachineParameter&gt;</returns>
        public Dictionary<string, MachineParameter> PatchMachineParameters(IEnumerable<string> parameterCodes, int operationIndex = 0)
        {
            // ToArray materializes the sequence once before serialization. A null parameterCodes
            // sends no body, which the parameter description says updates all parameters.
            return Request2<Dictionary<string, MachineParameter>>(
                "/machine/machineParameters",
                operationIndex,
                new string[] { "application/json" },
                new string[] { "application/json" },
                body: parameterCodes?.ToArray()
            );
        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="graphicsFilter"> (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of GraphicsResponse</returns>
        public Jalvavel.Hmi.Gateway.Model.GraphicsResponse GetGraphics(Jalvavel.Hmi.Gateway.Model.GraphicsFilter graphicsFilter = null, int operationIndex = 0)
        {

            return Request2<Jalvavel.Hmi.Gateway.Model.GraphicsResponse>(
                "/graphics",
                operationIndex,
                new String[] { "application/json" },
                new String[] { "application/json" },
                body: graphicsFilter
            );
        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="programId"></param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of String</returns>
        public String GetProgramGraphics(long programId, int operationIndex = 0)
        {

            return Request<String>(
                $"/program/{programId}/graphics",
                operationIndex,
                new string[] { },
                new string[] { "image/svg+xml" }
            );
        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="programGraphicContentItem"> (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        public void SetProgramGraphics(Jalvavel.Hmi.Machine.Model.ProgramGraphicContentItem programGraphicContentItem = null, int operationIndex = 0)
        {

            // The PATCH result is discarded. Only ExceptionFactory reports failure.
            Request2<Object>(
                "/program/graphics",
                operationIndex,
                new String[] { "application/json" },
                new String[] { },
                body: programGraphicContentItem
            );
        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pieceId"></param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        /// <returns>ApiResponse of String</returns>
        public String GetPieceGraphics(long pieceId, int operationIndex = 0)
        {

            // Same pattern as GetProgramGraphics, with the piece id in the path.
            return Request<String>(
                $"/pieces/{pieceId}/graphics",
                operationIndex,
                new string[] { },
                new string[] { "image/svg+xml" }
            );
        }


        /// <summary>
        /// 
        /// </summary>
        /// <exception cref="Jalvavel.Hmi.Gateway.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="pieceGraphicContentItem"> (optional)</param>
        /// <param name="operationIndex">Index associated with the operation.</param>
        public void SetPieceGraphics(Jalvavel.Hmi.Machine.Model.PieceGraphicContentItem pieceGraphicContentItem = null, int operationIndex = 0)
        {

            // The same as SetProgramGraphics, but for a piece graphic.
            Request2<Object>(
                "/pieces/graphics",
                operationIndex,
                new String[] { "application/json" },
                new String[] { },
                body: pieceGraphicContentItem
            );
        }
    }
}
