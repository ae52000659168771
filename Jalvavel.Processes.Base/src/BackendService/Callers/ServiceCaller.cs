/*
 * Reads and updates the backend service's configuration parameters (database connection and
 * license server) and fetches its diagnostic report. Each method logs in first, and if that fails
 * it returns the login's response with no data. Otherwise it opens an HTTP client with the token,
 * calls the matching client and maps a successful reply's content to local types. Every
 * LocalParams built here has IsBackendService set to true. Each method returns the service
 * response alongside the data, so callers can read the status when the data is null.
 */
using System.Collections.Generic;
using Jalvavel.Processes.Base.BackendService.Clients.Service;
using Jalvavel.Logic.Objects;
using ZalneBex.Service;
using Jalvavel.Processes.Api.Model.Interfaces;
using ZalneBex.Diag;
using System.Linq;
using ZalneBex.Authorization;

namespace Jalvavel.Processes.Base.BackendService.Callers
{
    internal class ServiceCaller : BackendServiceCallerBase
    {

        #region constructor

        public ServiceCaller(IContext context) : base(context) { }

        #endregion

        /// <summary>
        /// Returns the service's current settings as LocalParams, which are null when login fails
        /// or the reply is not a success.
        /// </summary>
        public (IBackendServiceResponse response, ILocalParams localParams) GetParameters()
        {

            ILocalParams localParams = null;

            var token = LogIn();

            if (!token.success)
            {
                return (token.backendServiceResponse, null);
            }

            using (var http = GetHttpClient(token.accessToken))
            {
                ConfigurationClient client = new ConfigurationClient(http);
                // The server address and port come from base-class fields and are set on the
                // client before the call.
                client.SetServer(serverAddress);
                client.SetPort(webApiPort);

                using (var response = client.GetParameters())
                {
                    if (response != null && response.IsSuccess)
                    {

                        var responseDTO = response.Content;

                        // Maps the DatabaseServer, DatabaseName, DatabaseUser and DatabasePassword
                        // fields and LicenseServer onto the Sql and LicenceServer properties of
                        // LocalParams.
                        localParams = new LocalParams()
                        {
                            SqlServerName = responseDTO.Parameters.DatabaseServer,
                            SqlDatabase = responseDTO.Parameters.DatabaseName,
                            SqlUser = responseDTO.Parameters.DatabaseUser,
                            SqlPassword = responseDTO.Parameters.DatabasePassword,
                            LicenceServer = responseDTO.Parameters.LicenseServer,
                            IsBackendService = true
                        };
                    }

                    // The response is returned even when it is unsuccessful, so callers can
                    // inspect it; because it is returned inside the using block, it has already
                    // been disposed when the caller receives it.
                    return (response, localParams);
                }
            }

        }

        /// <summary>
        /// Sends locParams to the service and returns the parameters from the reply rather than
        /// locParams itself; the result is null on login failure or an unsuccessful reply.
        /// </summary>
        public (IBackendServiceResponse response, ILocalParams localParams) UpdateParameters(LocalParams locParams)
        {
            ILocalParams localParams = null;

            var token = LogIn();

            if (!token.success)
            {
                return (token.backendServiceResponse, null);
            }

            using (var http = GetHttpClient(token.accessToken))
            {
                ConfigurationClient client = new ConfigurationClient(http);

                // Only the five connection and license fields are copied into the request;
                // IsBackendService is not sent.
                var updateParametersQueryDto = new UpdateParametersQueryDto();
                {
                    //Parameters properties
                    updateParametersQueryDto.Parameters = new ParametersDto()
                    {
                        DatabaseServer = locParams.SqlServerName,
                        DatabaseName = locParams.SqlDatabase,
                        DatabaseUser = locParams.SqlUser,
                        DatabasePassword = locParams.SqlPassword,
                        LicenseServer = locParams.LicenceServer
                    };
                };

                using (var response = client.UpdateParameters(updateParametersQueryDto))
                {
                    if (response != null && response.IsSuccess)
                    {

                        var responseDTO = response.Content;

                        // Built from the reply content, so the returned values match what the
                        // service answered rather than what was sent.
                        localParams = new LocalParams()
                        {
                            SqlServerName = responseDTO.Parameters.DatabaseServer,
                            SqlDatabase = responseDTO.Parameters.DatabaseName,
                            SqlUser = responseDTO.Parameters.DatabaseUser,
                            SqlPassword = responseDTO.Parameters.DatabasePassword,
                            LicenceServer = responseDTO.Parameters.LicenseServer,
                            IsBackendService = true
                        };
                    }

                    return (response, localParams);
                }
            }
        }

        /// <summary>
        /// Returns the service's diagnostic entries together with the response.
        /// </summary>
        public (IBackendServiceResponse response, List<IDiagnosticDto> report)
            GetDiagnosticReport()
        {
            List<IDiagnosticDto> report = null;
            var token = LogIn();

            if (!token.success)
            {
                // On login failure the report is an empty list, while an unsuccessful reply leaves
                // it null, so callers must handle both cases.
                return (token.backendServiceResponse, new List<IDiagnosticDto>());
            }

            using (var http = GetHttpClient(token.accessToken))
            {
                DiagnosticClient client = new(http);
                client.SetServer(serverAddress);
                client.SetPort(webApiPort);

                using (var response = client.GetDiagnosticReport())
                {
                    if (response != null && response.IsSuccess)
                    {
                        // ToList<IDiagnosticDto> copies the entries into a new list typed by the
                        // interface, which matches the declared return type.
                        report = response.Content.Diagnostics.ToList<IDiagnosticDto>();
                    }

                    return (response, report);
                }
            }

        }
    }
}
