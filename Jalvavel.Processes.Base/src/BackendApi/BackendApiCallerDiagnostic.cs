/*
 * Wraps three backend calls: reading the local parameters, patching them, and fetching diagnostic
 * entries. Each call uses a fresh HTTP client that the using block disposes once the call returns.
 * The two local-parameter calls skip LogIn and point the client at the base class's server address
 * and web API port. The diagnostic call logs in first and sets only the server.
 */
using Newtonsoft.Json;
using Jalvavel.Logic.Objects;
using ZalneBex.Diag;
using Jalvavel.Processes.Api.Model.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Jalvavel.Processes.Base.BackendApi
{
	class BackendApiCallerDiagnostic : BackendApiCaller
	{
        public BackendApiCallerDiagnostic(IContext context, ContributorRole contributorRole = ContributorRole.Employee) : base(context, contributorRole) { }

        public ILocalParams GetLocalParams()
		{
			ILocalParams locParams = null;

			using (var httpClient = GetHttpClient())
			{
				var client = new LocalParamApiClient(httpClient);
				client.SetServer(serverAddress);
				client.SetPort(webApiPort);
				locParams = client.Get();
			}

            return locParams;
		}

		public ILocalParams SetLocalParams(LocalParams locParams)
		{
			using (var httpClient = GetHttpClient())
			{
				var client = new LocalParamApiClient(httpClient);
				client.SetServer(serverAddress);
				client.SetPort(webApiPort);
				return client.Patch(locParams);
			}
		}
        public List<IDiagnosticDto> GetDiagnostic()
        {
            List<IDiagnosticDto> diagnostic = null;
            // When LogIn returns false, no request is made and the method returns null rather than
            // an empty list.
            if (LogIn())
            {
				using (var httpClient = GetHttpClient())
				{
                        var client = new TestApiClient(httpClient);
                        client.SetServer(serverAddress);
                        diagnostic = client.Diagnostic().ToList();
				}
			}
            return diagnostic;
        }
    }
}
