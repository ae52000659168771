using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using Microsoft.AspNetCore.Http;
using NormeLin.HttpServices.Subcontractors;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetByName;
using NormeLin.HttpServices.Suppliers;
using NormeLin.HttpServices.Suppliers.Endpoints.GetByName;
using Xunit;

namespace NormeLin.HttpServices.Tests
{
    /// <summary>A name looked up by name stays one segment of the route, whatever characters it holds.</summary>
    public class ByNameRouteTests
    {
        private sealed class Backend : IHttpService
        {
            public string Url;

            public Task<Result<HttpResponseDto>> SendAsync<TRequest, TResponse>(HttpRequestDto request, CancellationToken cancellationToken = default)
            {
                Url = request.Url;
                return Task.FromResult(Result.Failure<HttpResponseDto>(HttpService.NullResponse()));
            }
        }

        [Fact]
        public async Task A_subcontractor_name_with_a_slash_is_sent_as_one_segment()
        {
            var backend = new Backend();
            await new SubcontractorHttpService(backend, new UserContext(new HttpContextAccessor())).GetByName(new GetSubcontractorByNameQueryDto("Steel & Co 1/2", null) { Name = "Steel & Co 1/2", CompanyId = null });
            Assert.Equal("Subcontractors/ByName/Steel%20%26%20Co%201%2F2", backend.Url);
        }

        [Fact]
        public async Task A_supplier_name_with_a_slash_is_sent_as_one_segment()
        {
            var backend = new Backend();
            await new SupplierHttpService(backend, new UserContext(new HttpContextAccessor())).GetByName(new GetSupplierByNameQueryDto("Steel & Co 1/2", null) { Name = "Steel & Co 1/2", CompanyId = null });
            Assert.Equal("suppliers/by-name/Steel%20%26%20Co%201%2F2", backend.Url);
        }
    }
}
