using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Base.BackendApi;
using ValvoNia.Base.Enums;
using ZalneBex.Stock;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // 132 Jalvavel.Interfaces.Data: the supplier Excel import (link id 1, chosen) sends its sheet with its column numbers to the
    // back-end's supplier import route (156's stock caller and client) and logs the rows the back-end refuses. Building it stops
    // under Mono at its BackgroundImport's worker form (user32); its send is run here against a handler that answers as the route.
    public class SupplierExcelImportTests
    {
        private sealed class Handler : HttpMessageHandler
        {
            private readonly HttpStatusCode status;
            private readonly string body;
            public HttpRequestMessage Request;
            public MultipartFormDataContent Content;
            public readonly Dictionary<string, string> Parts = new Dictionary<string, string>();

            public Handler(HttpStatusCode status, string body)
            {
                this.status = status;
                this.body = body;
            }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                this.Request = request;
                this.Content = request.Content as MultipartFormDataContent;
                foreach (HttpContent part in this.Content)
                {
                    this.Parts[part.Headers.ContentDisposition.Name.Trim('"') + "|" + part.Headers.ContentDisposition.FileName?.Trim('"')] = await part.ReadAsStringAsync();
                }
                return new HttpResponseMessage(this.status) { Content = new StringContent(this.body) };
            }
        }

        [Fact]
        public void The_loader_lists_the_supplier_import_and_building_it_stops_at_the_worker_form()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath("Jalvavel.Interfaces.Data"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.DataImport, 1));
            Assert.Equal(typeof(Jalvavel.Interfaces.Data.Supplier.Excel.Import.Import).FullName, item.TypeObject.FullName);

            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }

        [Fact]
        public void The_sheet_and_its_column_numbers_go_to_the_supplier_route_as_the_file_and_dto_parts_and_the_refused_rows_come_back()
        {
            var handler = new Handler(HttpStatusCode.OK, "[{\"LineNumber\":3,\"KeyTrad\":\"#ErrIrt\",\"Details\":\"Row 2 SupplierName Acme\"}]");
            var client = new StockManagementApiClient(new HttpClient(handler) { BaseAddress = new Uri("http://127.0.0.1:1/") });
            var options = new SupplierImportOptionsDto { CompanyId = 4, FirstRowNumberToImport = 2, SupplierNameColumnNumber = 1, SupplierCodeColumnNumber = 3 };

            using (var sheet = new MemoryStream(Encoding.UTF8.GetBytes("Name;Desc;Code\nAcme;;A1\n")))
            {
                var results = client.ImportSuppliers(options, new FileParameter(sheet, "suppliers.xlsx")).ToList();

                SupplierImportResultDto refused = Assert.Single(results);
                Assert.Equal(3, refused.LineNumber);
                Assert.Equal("#ErrIrt", refused.KeyTrad);
                Assert.Null(refused.Index);
            }

            Assert.Equal(HttpMethod.Post, handler.Request.Method);
            Assert.Equal("/api/sp/backend/stock/supplier/import", handler.Request.RequestUri.AbsolutePath);
            Assert.Equal("Name;Desc;Code\nAcme;;A1\n", handler.Parts["file|suppliers.xlsx"]);
            var sent = Newtonsoft.Json.JsonConvert.DeserializeObject<SupplierImportOptionsDto>(handler.Parts["dto|"]);
            Assert.Equal(4, sent.CompanyId);
            Assert.Equal(1, sent.SupplierNameColumnNumber);
            Assert.Equal(3, sent.SupplierCodeColumnNumber);

            // the route answers no content when its service gives no list: nothing is refused
            Assert.Null(new StockManagementApiClient(new HttpClient(new Handler(HttpStatusCode.NoContent, "")) { BaseAddress = new Uri("http://127.0.0.1:1/") })
                .ImportSuppliers(options, new FileParameter(new MemoryStream(new byte[] { 1 }), "s.xlsx")));
        }
    }
}
