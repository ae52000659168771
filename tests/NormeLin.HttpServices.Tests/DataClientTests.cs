using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Context;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using NormeLin.HttpServices.AddressTypes;
using NormeLin.HttpServices.AddressTypes.Endpoints.GetAll;
using NormeLin.HttpServices.Contacts;
using NormeLin.HttpServices.Contacts.Endpoints.GetAll;
using NormeLin.HttpServices.Profiles;
using NormeLin.HttpServices.Profiles.Endpoints.GetById;
using NormeLin.HttpServices.Profiles.Endpoints.GetProfileIdForStock;
using NormeLin.HttpServices.Profiles.Endpoints.GetTemplate;
using Xunit;
using HttpServiceErrors = GarteVia.Core.Services.Http.HttpService.HttpServiceErrors;

namespace NormeLin.HttpServices.Tests
{
    /// <summary>
    /// The NormeLin profile client as GarteVia.Stock.API joins it (AddBackend: HttpService and the "Services"
    /// settings; AddStockApplicationLayer: the clients), sending through DataHttpService and HttpService to a
    /// handler that stands in for the data backend.
    /// </summary>
    public class DataClientTests
    {
        /// <summary>The data backend: answers each request with what the test gives and keeps what it was sent.</summary>
        private sealed class DataBackend(Func<HttpRequestMessage, HttpResponseMessage> answer) : HttpMessageHandler
        {
            public readonly List<(HttpRequestMessage Request, string Body)> Received = new();

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Received.Add((request, request.Content is null ? string.Empty : await request.Content.ReadAsStringAsync(cancellationToken)));
                return answer(request);
            }
        }

        private static HttpResponseMessage Answer(HttpStatusCode status, string body, string mediaType) =>
            new(status) { Content = new StringContent(body, Encoding.UTF8, mediaType) };

        /// <summary>A request scope of the API, as the signed-in user with token "tok".</summary>
        private static IServiceProvider Scope(DataBackend backend, out IDisposable api)
        {
            var factory = new WebApplicationFactory<GarteVia.Stock.API.Program>().WithWebHostBuilder(b => b
                .UseSetting("Services:DataUri", "http://data.test/")
                .ConfigureTestServices(services => services.ConfigureHttpClientDefaults(client => client.ConfigurePrimaryHttpMessageHandler(() => backend))));
            api = factory;
            var scope = factory.Services.CreateScope();
            scope.ServiceProvider.GetRequiredService<IUserContext>().Token = "tok";
            return scope.ServiceProvider;
        }

        /// <summary>The profile client from a request scope of the API.</summary>
        private static IProfileHttpService Client(DataBackend backend, out IDisposable api) =>
            Scope(backend, out api).GetRequiredService<IProfileHttpService>();

        [Fact]
        public async Task ProfileIdForStock_IsAskedOfTheDataBackendWithTheUsersTokenAndItsAnswerRead()
        {
            var backend = new DataBackend(_ => Answer(HttpStatusCode.OK, "{\"profileIdDictionary\":{\"40\":41}}", "application/json"));
            var client = Client(backend, out var api);
            using (api)
            {
                var result = await client.GetProfileIdForStock(new GetProfileIdForStockQueryDto(new[] { 40 }));

                var (request, body) = Assert.Single(backend.Received);
                Assert.Equal((HttpMethod.Post, "http://data.test/Stock/Profile", "Bearer tok"), (request.Method, request.RequestUri!.ToString(), request.Headers.Authorization!.ToString()));
                Assert.Equal("{\"ProfileIds\":[40]}", body);
                Assert.True(result.IsSuccess);
                Assert.Equal(41, result.Value.ProfileIdDictionary[40]);
            }
        }

        [Fact]
        public async Task Contacts_ArePostedForWithTheirFilter_AndTheListRead()
        {
            var backend = new DataBackend(_ => Answer(HttpStatusCode.OK, "{\"items\":[{\"id\":5,\"name\":\"Novak\"}]}", "application/json"));
            // Nothing registers the contact client (its interface is no IApplicationHttpService): made over the API's HTTP service.
            var client = ActivatorUtilities.CreateInstance<ContactHttpService>(Scope(backend, out var api));
            using (api)
            {
                var result = await client.GetAll(new GetAllContactQueryDto(3, null, null));

                var (request, body) = Assert.Single(backend.Received);
                Assert.Equal((HttpMethod.Post, "http://data.test/Contact/GetAll", "Bearer tok"), (request.Method, request.RequestUri!.ToString(), request.Headers.Authorization!.ToString()));
                Assert.Contains("\"SupplierId\":3", body);
                Assert.Equal((5, "Novak"), (result.Value.Items[0].Id, result.Value.Items[0].Name));
            }
        }

        [Fact]
        public async Task AddressTypes_AreAskedOfTheDataBackend_AndTheListRead()
        {
            var backend = new DataBackend(_ => Answer(HttpStatusCode.OK, "{\"items\":[{\"id\":2,\"name\":\"Delivery\"}]}", "application/json"));
            IAddressTypeHttpService client = ActivatorUtilities.CreateInstance<AddressTypeHttpService>(Scope(backend, out var api));
            using (api)
            {
                var result = await client.GetAll(new GetAllAddressTypeQueryDto());

                Assert.Equal(HttpMethod.Get, Assert.Single(backend.Received).Request.Method);
                Assert.Equal((2, "Delivery"), (result.Value.Items[0].Id, result.Value.Items[0].Name));
            }
        }

        [Fact]
        public async Task AMissingProfile_IsNotFound_WhileAServerErrorIsAFailure()
        {
            var backend = new DataBackend(request => request.RequestUri!.AbsolutePath == "/profile/7"
                ? Answer(HttpStatusCode.NotFound, string.Empty, "text/plain")
                : Answer(HttpStatusCode.InternalServerError, "boom", "text/plain"));
            var client = Client(backend, out var api);
            using (api)
            {
                var missing = await client.GetById(new GetProfileByIdQueryDto(7, null));
                var broken = await client.GetById(new GetProfileByIdQueryDto(8, null));

                Assert.Equal((true, true, true), (missing.IsFailure, missing.IsNotFound, missing.Error.IsCode(HttpServiceErrors.NotFound)));
                Assert.Equal((true, false, true), (broken.IsFailure, broken.IsNotFound, broken.Error.IsCode(HttpServiceErrors.UnknownError)));
            }
        }

        [Fact]
        public async Task AnAnswerThatIsNotTheExpectedDto_IsAnInvalidResponse()
        {
            var backend = new DataBackend(_ => Answer(HttpStatusCode.OK, "not a template", "text/plain"));
            var client = Client(backend, out var api);
            using (api)
            {
                var result = await client.GetTemplate(new GetProfileTemplateQueryDto(null));

                Assert.Equal((false, true), (result.IsSuccess, result.Error.IsCode(HttpServiceErrors.InvalidResponse)));
            }
        }
    }
}
