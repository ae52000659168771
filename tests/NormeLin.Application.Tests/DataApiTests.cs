using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using Xunit;

namespace NormeLin.Application.Tests
{
    /// <summary>
    /// GarteVia.Data.API started as its Main starts it, and GarteVia.Stock.API sending its data calls
    /// (Services:DataUri) to it, both taking the same bearer tokens, as the user's token goes from one to the other.
    /// </summary>
    public class DataApiTests
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("data-api-tests-signing-key-0123456789");

        private static IWebHostBuilder Bearer(IWebHostBuilder builder) => builder
            .UseSetting("Authentication:Schemes:Bearer:ValidIssuer", "tests")
            .UseSetting("Authentication:Schemes:Bearer:ValidAudiences:0", "apis")
            .UseSetting("Authentication:Schemes:Bearer:SigningKeys:0:Issuer", "tests")
            .UseSetting("Authentication:Schemes:Bearer:SigningKeys:0:Value", Convert.ToBase64String(Key));

        private static string Token(params Claim[] more) => new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Issuer = "tests",
            Audience = "apis",
            Subject = new ClaimsIdentity([new Claim("name", "anna"), new Claim("role", "User"), new Claim("Identifier", "3"), .. more]),
            SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(Key), SecurityAlgorithms.HmacSha256),
        });

        private sealed class SignedIn : ZalneBex.Core.SqlData.IDbInfo
        {
            public string DatabaseServer => "";
            public string DatabaseName => "Data";
            public string DatabaseUser => "";
            public string DatabasePassword => "";
            public int? UserId => 3;
            public bool IsDatabaseConfigured() => false;
            public string GetConnectionString() => "";
        }

        private static StringContent Json(string json) => new(json, Encoding.UTF8, "application/json");

        [Fact]
        public async Task AProfileArticle_AddedThroughTheStockApi_IsCheckedAgainstTheDataApi()
        {
            // The host settings reach each Main as "--key=value" arguments: "--useDb" runs the program on its in-memory store.
            await using var data = new WebApplicationFactory<GarteVia.Data.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true"));
            await using var stock = new WebApplicationFactory<GarteVia.Stock.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true")
                .UseSetting("Services:DataUri", "http://localhost/api/")
                .ConfigureTestServices(services => services.ConfigureHttpClientDefaults(client =>
                    client.ConfigurePrimaryHttpMessageHandler(() => data.Server.CreateHandler()))));
            using var dataClient = data.CreateClient();
            using var stockClient = stock.CreateClient();
            dataClient.DefaultRequestHeaders.Authorization = stockClient.DefaultRequestHeaders.Authorization =
                new AuthenticationHeaderValue("Bearer", Token());

            var added = await dataClient.PostAsync("/api/Profile",
                Json("{\"data\":{\"name\":\"IPE 220\",\"category\":4,\"unit\":0,\"profileDescription\":{},\"maximumScrap\":0}}"));
            var addedBody = await added.Content.ReadAsStringAsync();
            Assert.True(added.IsSuccessStatusCode, addedBody);
            var profileId = JsonDocument.Parse(addedBody).RootElement.GetProperty("id").GetInt32();

            var article = await stockClient.PostAsync("/api/article", Json($"{{\"companyId\":1,\"data\":{{\"profileId\":{profileId},\"valuationUnitId\":1}}}}"));
            var unknown = await stockClient.PostAsync("/api/article", Json($"{{\"companyId\":1,\"data\":{{\"profileId\":{profileId + 1000},\"valuationUnitId\":1}}}}"));

            var articleBody = await article.Content.ReadAsStringAsync();
            Assert.True(article.StatusCode == HttpStatusCode.OK, articleBody);
            Assert.Contains("IPE 220", articleBody);
            Assert.Equal(HttpStatusCode.BadRequest, unknown.StatusCode);
            Assert.Contains($"Aucun profil de stock défini pour le profil '{profileId + 1000}'", await unknown.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task AProductArticle_AddedThroughTheStockApi_IsCheckedAgainstTheDataApi()
        {
            await using var data = new WebApplicationFactory<GarteVia.Data.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true"));
            await using var stock = new WebApplicationFactory<GarteVia.Stock.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true")
                .UseSetting("Services:DataUri", "http://localhost/api/")
                .ConfigureTestServices(services => services.ConfigureHttpClientDefaults(client =>
                    client.ConfigurePrimaryHttpMessageHandler(() => data.Server.CreateHandler()))));
            using var dataClient = data.CreateClient();
            using var stockClient = stock.CreateClient();
            dataClient.DefaultRequestHeaders.Authorization = stockClient.DefaultRequestHeaders.Authorization =
                new AuthenticationHeaderValue("Bearer", Token());

            var unit = await dataClient.PostAsync("/api/Unit", Json("{\"data\":{\"name\":\"Piece\",\"code\":\"PC\",\"symbol\":\"u\",\"category\":3,\"coefficient\":1}}"));
            var unitBody = await unit.Content.ReadAsStringAsync();
            Assert.True(unit.IsSuccessStatusCode, unitBody);
            var unitId = JsonDocument.Parse(unitBody).RootElement.GetProperty("id").GetInt32();

            var refused = await dataClient.PostAsync("/api/products", Json($"{{\"data\":{{\"name\":\"\",\"code\":\"B12\",\"unitId\":{unitId},\"functionalFamilyId\":1}}}}"));
            var added = await dataClient.PostAsync("/api/products", Json($"{{\"data\":{{\"name\":\"BOLT M12\",\"code\":\"B12\",\"unitId\":{unitId},\"functionalFamilyId\":1,\"status\":1}}}}"));
            var addedBody = await added.Content.ReadAsStringAsync();
            Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
            Assert.True(added.IsSuccessStatusCode, addedBody);
            // The unit category is the unit's: the request does not send it.
            Assert.Equal(3, JsonDocument.Parse(addedBody).RootElement.GetProperty("unitCategory").GetInt32());
            Assert.Equal(unitId, JsonDocument.Parse(addedBody).RootElement.GetProperty("unitId").GetInt32());
            var productId = JsonDocument.Parse(addedBody).RootElement.GetProperty("id").GetInt32();

            var article = await stockClient.PostAsync("/api/article", Json($"{{\"companyId\":1,\"data\":{{\"productId\":{productId},\"valuationUnitId\":1}}}}"));
            var unknown = await stockClient.PostAsync("/api/article", Json($"{{\"companyId\":1,\"data\":{{\"productId\":{productId + 1000},\"valuationUnitId\":1}}}}"));

            var articleBody = await article.Content.ReadAsStringAsync();
            Assert.True(article.StatusCode == HttpStatusCode.OK, articleBody);
            Assert.Contains("BOLT M12", articleBody);
            Assert.Equal(HttpStatusCode.BadRequest, unknown.StatusCode);
            Assert.Contains($"Aucun produit défini à l'index '{productId + 1000}'", await unknown.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task ALocation_IsAnsweredByItsRoute_AndDeletedThroughIt()
        {
            await using var data = new WebApplicationFactory<GarteVia.Data.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true"));
            using var client = data.CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token());
            var location = new ZalneBex.Default.Entities.Common.Location.LocationEntity { Name = "BAY 7", StorageId = 1 };
            using (var scope = data.Services.CreateScope())
            {
                // The program's store, as the signed-in user 3 writes to it (outside a request no user is signed in).
                using var db = new NormeLin.Services.SqlData.DataDbContext(
                    scope.ServiceProvider.GetRequiredService<Microsoft.EntityFrameworkCore.DbContextOptions<NormeLin.Services.SqlData.DataDbContext>>(), new SignedIn());
                db.Add(location);
                await db.SaveChangesAsync();
            }

            var read = await client.GetAsync($"/api/Location/{location.Id}");
            var deleted = await client.DeleteAsync($"/api/Location/{location.Id}");
            var again = await client.GetAsync($"/api/Location/{location.Id}");

            var body = await read.Content.ReadAsStringAsync();
            Assert.True(read.IsSuccessStatusCode, body);
            Assert.Contains("BAY 7", body);
            Assert.True(deleted.IsSuccessStatusCode, await deleted.Content.ReadAsStringAsync());
            Assert.False(again.IsSuccessStatusCode);
        }

        [Fact]
        public async Task AStockArticlesProfileName_IsReadThroughTheDataApisView()
        {
            await using var data = new WebApplicationFactory<GarteVia.Data.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true"));
            await using var stock = new WebApplicationFactory<GarteVia.Stock.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true")
                .UseSetting("Services:DataUri", "http://localhost/api/")
                .ConfigureTestServices(services => services.ConfigureHttpClientDefaults(client =>
                    client.ConfigurePrimaryHttpMessageHandler(() => data.Server.CreateHandler()))));
            using var dataClient = data.CreateClient();
            using var stockClient = stock.CreateClient();
            dataClient.DefaultRequestHeaders.Authorization = stockClient.DefaultRequestHeaders.Authorization =
                new AuthenticationHeaderValue("Bearer", Token());

            var profiles = new int[2];
            var articles = new int[2];
            for (var i = 0; i < 2; i++)
            {
                var added = await dataClient.PostAsync("/api/Profile",
                    Json($"{{\"data\":{{\"name\":\"HEA {240 + 20 * i}\",\"category\":4,\"unit\":0,\"profileDescription\":{{}},\"maximumScrap\":0}}}}"));
                profiles[i] = JsonDocument.Parse(await added.Content.ReadAsStringAsync()).RootElement.GetProperty("id").GetInt32();
                var article = await stockClient.PostAsync("/api/article", Json($"{{\"companyId\":1,\"data\":{{\"profileId\":{profiles[i]},\"valuationUnitId\":1}}}}"));
                var articleBody = await article.Content.ReadAsStringAsync();
                Assert.True(article.IsSuccessStatusCode, articleBody);
                articles[i] = JsonDocument.Parse(articleBody).RootElement.GetProperty("id").GetInt32();
            }
            using (var scope = data.Services.CreateScope())
            {
                // The first article in the Data API's stock article table too, as the one database of the two back-ends holds it.
                using var db = new NormeLin.Services.SqlData.DataDbContext(
                    scope.ServiceProvider.GetRequiredService<Microsoft.EntityFrameworkCore.DbContextOptions<NormeLin.Services.SqlData.DataDbContext>>(), new SignedIn());
                db.Add(new ZalneBex.Default.Entities.Stock.StockArticle.StockArticleEntity { Id = articles[0], ProfileId = profiles[0], Name = "HEA 240", ValuationUnitId = 1 });
                await db.SaveChangesAsync();
            }

            var view = await dataClient.GetAsync($"/api/Views/StockArticle?stockArticleId={articles[0]}&withProfile=true");
            var read = await stockClient.GetAsync($"/api/StockArticle/{articles[0]}?additionalProperties=ProfileName");
            var unknown = await stockClient.GetAsync($"/api/StockArticle/{articles[1]}?additionalProperties=ProfileName");

            var viewBody = await view.Content.ReadAsStringAsync();
            Assert.True(view.IsSuccessStatusCode, viewBody);
            Assert.Contains("HEA 240", viewBody);
            var readBody = await read.Content.ReadAsStringAsync();
            Assert.True(read.IsSuccessStatusCode, readBody);
            Assert.Contains("HEA 240", readBody);
            // The view holds nothing of the second article: its profile name cannot be read.
            Assert.Equal(HttpStatusCode.BadRequest, unknown.StatusCode);
        }

        [Fact]
        public async Task TheWorkUnitRoutes_AnswerFromTheProgramsQueue()
        {
            await using var data = new WebApplicationFactory<GarteVia.Data.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true"));
            using var client = data.CreateClient();
            // The list is of the caller's work units (the actor claim), the status asked by a user of an id (uuid).
            var me = Guid.NewGuid().ToString();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token(new Claim(ClaimTypes.Actor, me), new Claim("uuid", me)));
            var unknown = Guid.NewGuid();

            var list = await client.GetAsync("/api/WorkUnits?onlyActive=false");
            var status = await client.GetAsync($"/api/Work units/endpoints/work-units/{unknown}/status/");
            var cancel = await client.PostAsync($"/api/Work units/endpoints/work-units/{unknown}/cancel", Json($"{{\"guid\":\"{unknown}\"}}"));

            var listBody = await list.Content.ReadAsStringAsync();
            Assert.True(list.IsSuccessStatusCode, listBody);
            Assert.Equal(0, JsonDocument.Parse(listBody).RootElement.GetProperty("items").GetArrayLength());
            Assert.Equal(HttpStatusCode.BadRequest, status.StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, cancel.StatusCode);
            Assert.Contains(unknown.ToString(), await status.Content.ReadAsStringAsync());
            Assert.Contains(unknown.ToString(), await cancel.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task ALocationUrl_IsTheMapQueryOfTheAddress_AndAnEmptyAddressIsRefused()
        {
            await using var data = new WebApplicationFactory<GarteVia.Data.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true"));
            using var client = data.CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token());

            var full = await client.GetAsync("/api/search/locationUrl?city=Lyon&country=France&address1=12%20rue%20Garibaldi");
            var cityOnly = await client.GetAsync("/api/search/locationUrl?city=Lyon&country=France");
            var empty = await client.GetAsync("/api/search/locationUrl?city=%20&country=%20");

            var fullBody = await full.Content.ReadAsStringAsync();
            Assert.True(full.IsSuccessStatusCode, fullBody);
            Assert.Equal("https://maps.google.com/maps?q=12+rue+Garibaldi+Lyon+France", JsonDocument.Parse(fullBody).RootElement.GetProperty("url").GetString());
            Assert.Equal("https://maps.google.com/maps?q=Lyon+France",
                JsonDocument.Parse(await cityOnly.Content.ReadAsStringAsync()).RootElement.GetProperty("url").GetString());
            Assert.Equal(HttpStatusCode.BadRequest, empty.StatusCode);
        }

        [Fact]
        public async Task ASupplierAndASubcontractor_AreFoundByTheirNames_AndAnUnknownNameIsNotFound()
        {
            await using var data = new WebApplicationFactory<GarteVia.Data.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true"));
            using var client = data.CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token());
            var supplier = await client.PostAsync("/api/suppliers", Json("{\"data\":{\"name\":\"FORGES EST\",\"description\":\"\",\"comment1\":\"\",\"comment2\":\"\",\"externalReference\":\"\",\"unitSystem\":0,\"code\":\"FE\",\"addresses\":[],\"contacts\":[],\"companyIds\":[]}}"));
            var subcontractor = await client.PostAsync("/api/Subcontractors", Json("{\"data\":{\"name\":\"GALVA NORD\",\"description\":\"\",\"comment1\":\"\",\"comment2\":\"\",\"detailedFeedback\":false,\"automaticFeedback\":false,\"externalReference\":\"\",\"unitSystem\":0,\"code\":\"GN\",\"addresses\":[],\"contacts\":[],\"toolingIds\":[],\"companyIds\":[]}}"));
            var supplierBody = await supplier.Content.ReadAsStringAsync();
            var subcontractorBody = await subcontractor.Content.ReadAsStringAsync();
            Assert.True(supplier.IsSuccessStatusCode, supplierBody);
            Assert.True(subcontractor.IsSuccessStatusCode, subcontractorBody);

            var supplierByName = JsonDocument.Parse(await client.GetStringAsync("/api/suppliers/by-name/FORGES EST")).RootElement;
            var subcontractorBySupplierName = JsonDocument.Parse(await client.GetStringAsync("/api/suppliers/by-name/GALVA NORD")).RootElement;
            var subcontractorByName = JsonDocument.Parse(await client.GetStringAsync("/api/Subcontractors/ByName/GALVA NORD")).RootElement;
            var unknown = await client.GetAsync("/api/suppliers/by-name/NOBODY");

            Assert.Equal(JsonDocument.Parse(supplierBody).RootElement.GetProperty("id").GetInt32(), supplierByName.GetProperty("id").GetInt32());
            Assert.False(supplierByName.GetProperty("isSubcontractor").GetBoolean());
            Assert.True(subcontractorBySupplierName.GetProperty("isSubcontractor").GetBoolean());
            Assert.Equal(JsonDocument.Parse(subcontractorBody).RootElement.GetProperty("id").GetInt32(), subcontractorByName.GetProperty("id").GetInt32());
            Assert.False(subcontractorByName.GetProperty("isSupplier").GetBoolean());
            Assert.Equal(HttpStatusCode.NotFound, unknown.StatusCode);
        }

        [Fact]
        public async Task APlatesImage_IsAnsweredByItsRoute_AndAnotherCategoryHasNone()
        {
            await using var data = new WebApplicationFactory<GarteVia.Data.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true"));
            using var client = data.CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token());
            var plate = new ZalneBex.Default.Entities.Common.Profile.ProfileEntity { Name = "PL 10", Category = ZalneBex.Default.Enums.ProfileCategoryEntity.Plate, Image = [0xFF, 0xD8, 0xFF, 0xE0] };
            var beam = new ZalneBex.Default.Entities.Common.Profile.ProfileEntity { Name = "IPE 300", Category = ZalneBex.Default.Enums.ProfileCategoryEntity.StandardIBeam };
            using (var scope = data.Services.CreateScope())
            {
                using var db = new NormeLin.Services.SqlData.DataDbContext(
                    scope.ServiceProvider.GetRequiredService<Microsoft.EntityFrameworkCore.DbContextOptions<NormeLin.Services.SqlData.DataDbContext>>(), new SignedIn());
                db.AddRange(plate, beam);
                await db.SaveChangesAsync();
            }

            var image = await client.GetAsync($"/api/Profile/{plate.Id}/image");
            var none = await client.GetAsync($"/api/Profile/{beam.Id}/image");

            Assert.True(image.IsSuccessStatusCode, await image.Content.ReadAsStringAsync());
            Assert.Equal("image/jpeg", image.Content.Headers.ContentType?.MediaType);
            Assert.Equal(new byte[] { 0xFF, 0xD8, 0xFF, 0xE0 }, await image.Content.ReadAsByteArrayAsync());
            Assert.Equal(HttpStatusCode.NotFound, none.StatusCode);
        }

        [Fact]
        public async Task VehicleClasses_AreAddedThroughTheirRoute_AndOneWithoutANameIsRefused()
        {
            await using var data = new WebApplicationFactory<GarteVia.Data.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true"));
            using var client = data.CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token());
            static StringContent Truck(string name, int weight) => Json($"{{\"data\":{{\"name\":\"{name}\",\"mode\":0,\"maximumWeight\":{weight},\"maximumLength\":13600,\"maximumVolume\":90}}}}");

            var first = await client.PostAsync("/api/VehicleClass", Truck("SEMI 40T", 40000));
            var second = await client.PostAsync("/api/VehicleClass", Truck("RIGID 19T", 19000));
            var refused = await client.PostAsync("/api/VehicleClass", Truck("", 12000));

            var firstBody = await first.Content.ReadAsStringAsync();
            Assert.True(first.IsSuccessStatusCode, firstBody);
            Assert.True(second.IsSuccessStatusCode, await second.Content.ReadAsStringAsync());
            var readResponse = await client.GetAsync($"/api/VehicleClass/{JsonDocument.Parse(firstBody).RootElement.GetProperty("id").GetInt32()}");
            var readBody = await readResponse.Content.ReadAsStringAsync();
            Assert.True(readResponse.IsSuccessStatusCode, readBody + firstBody);
            var read = JsonDocument.Parse(readBody).RootElement;
            Assert.Equal(("SEMI 40T", 40000d), (read.GetProperty("name").GetString(), read.GetProperty("maximumWeight").GetDouble()));
            Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
        }

        [Fact]
        public async Task Materials_AreDeletedThroughTheDeleteItemsRoute_WhileTheirListAndSaveItemsStopAtTheServicesHiddenLogText()
        {
            await using var data = new WebApplicationFactory<GarteVia.Data.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true"));
            using var client = data.CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token());
            static string Material(string name) => $"{{\"name\":\"{name}\",\"description\":\"\",\"density\":7.85,\"scope\":1,\"code\":\"S\",\"materialTypeId\":null,\"materialCodeIds\":null}}";
            var ids = new int[2];
            for (var i = 0; i < 2; i++)
            {
                var added = await client.PostAsync("/api/material", Json($"{{\"data\":{Material("S460M" + i)}}}"));
                var addedBody = await added.Content.ReadAsStringAsync();
                Assert.True(added.IsSuccessStatusCode, addedBody);
                ids[i] = JsonDocument.Parse(addedBody).RootElement.GetProperty("id").GetInt32();
            }

            var refusedSave = await client.PostAsync("/api/Materials/SaveItems", Json($"{{\"materialList\":[{{\"action\":0,\"data\":{Material("")}}}]}}"));
            var stoppedSave = await client.PostAsync("/api/Materials/SaveItems", Json($"{{\"materialList\":[{{\"action\":0,\"data\":{Material("S690QL")}}}]}}"));
            using (var scope = data.Services.CreateScope())
            {
                var list = await Record.ExceptionAsync(() => scope.ServiceProvider.GetRequiredService<MediatR.ISender>()
                    .Send(new NormeLin.HttpServices.Materials.Endpoints.GetAll.GetAllMaterialQueryDto(null, null)));
                Assert.IsType<NotSupportedException>(list);
            }
            var deleted = await client.PostAsync("/api/material/Delete", Json($"{{\"ids\":[{ids[0]},{ids[1]}]}}"));
            var readAgain = await client.GetAsync($"/api/material/{ids[0]}");

            Assert.Equal(HttpStatusCode.BadRequest, refusedSave.StatusCode);
            Assert.Equal(HttpStatusCode.InternalServerError, stoppedSave.StatusCode);
            var deletedBody = await deleted.Content.ReadAsStringAsync();
            Assert.True(deleted.IsSuccessStatusCode, deletedBody);
            Assert.Equal(2, JsonDocument.Parse(deletedBody).RootElement.GetProperty("count").GetInt32());
            Assert.False(readAgain.IsSuccessStatusCode);
        }

        [Fact]
        public async Task TheProductList_GivesTheProductsOfTheStatusAskedFor()
        {
            await using var data = new WebApplicationFactory<GarteVia.Data.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true"));
            using var client = data.CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token());
            var unit = await client.PostAsync("/api/Unit", Json("{\"data\":{\"name\":\"Piece\",\"code\":\"PC\",\"symbol\":\"u\",\"category\":3,\"coefficient\":1}}"));
            var unitId = JsonDocument.Parse(await unit.Content.ReadAsStringAsync()).RootElement.GetProperty("id").GetInt32();
            var inStock = await client.PostAsync("/api/products", Json($"{{\"data\":{{\"name\":\"NUT M16\",\"code\":\"N16\",\"unitId\":{unitId},\"functionalFamilyId\":1,\"status\":1}}}}"));
            var inProduction = await client.PostAsync("/api/products", Json($"{{\"data\":{{\"name\":\"GUSSET 8\",\"code\":\"G8\",\"unitId\":{unitId},\"functionalFamilyId\":1,\"status\":0}}}}"));
            Assert.True(inStock.IsSuccessStatusCode, await inStock.Content.ReadAsStringAsync());
            Assert.True(inProduction.IsSuccessStatusCode, await inProduction.Content.ReadAsStringAsync());

            using var scope = data.Services.CreateScope();
            var listed = await scope.ServiceProvider.GetRequiredService<MediatR.ISender>()
                .Send(new NormeLin.HttpServices.Products.Endpoints.GetAll.GetAllProductQueryDto(NormeLin.HttpServices.Products.Dto.ProductStatusDto.Stock));

            Assert.True(listed.IsSuccess, listed.Error?.Message);
            Assert.Contains(listed.Value.Items, product => product.Name == "NUT M16");
            Assert.DoesNotContain(listed.Value.Items, product => product.Name == "GUSSET 8");
        }

        [Fact]
        public async Task MaterialCodes_AreAddedThroughTheirRoute_AndAMaterialKeepsTheCodesItNames()
        {
            await using var data = new WebApplicationFactory<GarteVia.Data.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true"));
            using var client = data.CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token());
            static StringContent Code(string name, int code) => Json($"{{\"data\":{{\"companyId\":1,\"name\":\"{name}\",\"description\":\"\",\"code\":{code}}}}}");
            static string Material(string name, int codeId) => $"{{\"name\":\"{name}\",\"description\":\"\",\"density\":7.85,\"scope\":1,\"code\":\"S\",\"materialTypeId\":null,\"materialCodeIds\":[{codeId}]}}";

            var steel = await client.PostAsync("/api/MaterialCode", Code("STEEL", 0));
            var inox = await client.PostAsync("/api/MaterialCode", Code("INOX", 1));
            var sameValue = await client.PostAsync("/api/MaterialCode", Code("STEEL 2", 0));
            var steelBody = await steel.Content.ReadAsStringAsync();
            Assert.True(steel.IsSuccessStatusCode, steelBody);
            Assert.True(inox.IsSuccessStatusCode, await inox.Content.ReadAsStringAsync());
            Assert.Equal(HttpStatusCode.BadRequest, sameValue.StatusCode);
            var steelId = JsonDocument.Parse(steelBody).RootElement.GetProperty("id").GetInt32();
            var inoxId = JsonDocument.Parse(await inox.Content.ReadAsStringAsync()).RootElement.GetProperty("id").GetInt32();
            var read = JsonDocument.Parse(await client.GetStringAsync($"/api/MaterialCode/{inoxId}")).RootElement;
            Assert.Equal(("INOX", 1), (read.GetProperty("name").GetString(), read.GetProperty("code").GetInt32()));

            var added = await client.PostAsync("/api/material", Json($"{{\"data\":{Material("X5CRNI18-10", steelId)}}}"));
            var addedBody = await added.Content.ReadAsStringAsync();
            Assert.True(added.IsSuccessStatusCode, addedBody);
            var materialId = JsonDocument.Parse(addedBody).RootElement.GetProperty("id").GetInt32();
            var updated = await client.PutAsync("/api/Materials/Update", Json($"{{\"id\":{materialId},\"data\":{Material("X5CRNI18-10", inoxId)}}}"));
            var unknownCode = await client.PutAsync("/api/Materials/Update", Json($"{{\"id\":{materialId},\"data\":{Material("X5CRNI18-10", inoxId + 100)}}}"));

            Assert.Equal("STEEL", Assert.Single(JsonDocument.Parse(addedBody).RootElement.GetProperty("materialCodes").EnumerateArray()).GetProperty("name").GetString());
            var updatedBody = await updated.Content.ReadAsStringAsync();
            Assert.True(updated.IsSuccessStatusCode, updatedBody);
            Assert.Equal("INOX", Assert.Single(JsonDocument.Parse(updatedBody).RootElement.GetProperty("materialCodes").EnumerateArray()).GetProperty("name").GetString());
            Assert.Equal(HttpStatusCode.BadRequest, unknownCode.StatusCode);
            using var scope = data.Services.CreateScope();
            Assert.Equal(inoxId, Assert.Single(scope.ServiceProvider.GetRequiredService<NormeLin.Services.SqlData.DataDbContext>().MaterialCodeMats.Where(l => l.MaterialId == materialId)).MaterialCodId);
        }

        [Fact]
        public async Task Vehicles_AreAddedReadWithTheirClassAndDeletedThroughTheirRoutes_AndOneWithoutANameIsRefused()
        {
            await using var data = new WebApplicationFactory<GarteVia.Data.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true"));
            using var client = data.CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token());
            var vehicleClass = await client.PostAsync("/api/VehicleClass", Json("{\"data\":{\"name\":\"SEMI 44T\",\"mode\":0,\"maximumWeight\":44000,\"maximumLength\":13600,\"maximumVolume\":90}}"));
            var classId = JsonDocument.Parse(await vehicleClass.Content.ReadAsStringAsync()).RootElement.GetProperty("id").GetInt32();
            StringContent Vehicle(string name) => Json($"{{\"data\":{{\"companyId\":1,\"name\":\"{name}\",\"vehicleClassId\":{classId},\"immatriculation\":\"AB-123-CD\",\"immatriculation2\":\"\",\"type\":0}}}}");

            var first = await client.PostAsync("/api/vehicles", Vehicle("TRACTOR 1"));
            var second = await client.PostAsync("/api/vehicles", Vehicle("TRACTOR 2"));
            var refused = await client.PostAsync("/api/vehicles", Vehicle(""));

            var firstBody = await first.Content.ReadAsStringAsync();
            Assert.True(first.IsSuccessStatusCode, firstBody);
            var secondBody = await second.Content.ReadAsStringAsync();
            Assert.True(second.IsSuccessStatusCode, secondBody);
            Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
            var firstId = JsonDocument.Parse(firstBody).RootElement.GetProperty("id").GetInt32();
            var secondId = JsonDocument.Parse(secondBody).RootElement.GetProperty("id").GetInt32();
            var read = await client.GetAsync($"/api/vehicles/{firstId}?expandLinks=VehicleClass");
            var readBody = await read.Content.ReadAsStringAsync();
            Assert.True(read.IsSuccessStatusCode, readBody);
            Assert.Equal(("TRACTOR 1", "SEMI 44T"), (JsonDocument.Parse(readBody).RootElement.GetProperty("name").GetString(),
                JsonDocument.Parse(readBody).RootElement.GetProperty("vehicleClass").GetProperty("name").GetString()));

            var deleted = await client.DeleteAsync($"/api/vehicles/{secondId}");
            Assert.True(deleted.IsSuccessStatusCode, await deleted.Content.ReadAsStringAsync());
            Assert.False((await client.GetAsync($"/api/vehicles/{secondId}")).IsSuccessStatusCode);
        }

        [Fact]
        public async Task TheTestJobs_ListTheSuppliersAsEntities_AndQueueTheirWorkUnit_WhileTheirRoutesAreMappedOnlyUnderADebugger()
        {
            await using var data = new WebApplicationFactory<GarteVia.Data.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true"));
            using var client = data.CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token(new Claim("role", "SpDeveloper")));
            foreach (var name in new[] { "TEST SUPPLIER A", "TEST SUPPLIER B" })
                Assert.True((await client.PostAsync("/api/suppliers", Json($"{{\"data\":{{\"name\":\"{name}\",\"description\":\"test\",\"comment1\":\"\",\"comment2\":\"\",\"externalReference\":\"\",\"unitSystem\":0,\"code\":\"T\",\"addresses\":[],\"contacts\":[],\"companyIds\":[]}}}}"))).IsSuccessStatusCode);

            var route = await client.PostAsync("/api/Tests/WorkUnitWithResult", Json("{\"id\":3,\"newId\":4}"));
            using var scope = data.Services.CreateScope();
            var sender = scope.ServiceProvider.GetRequiredService<MediatR.ISender>();
            var entities = await sender.Send(new NormeLin.Application.Tests.Endpoints.GetAll.GetAllEntitiesQueryDto(null));
            // The work unit is queued for the signed-in identity (its "active" claim); 006's runner starts it.
            var me = Guid.NewGuid().ToString();
            scope.ServiceProvider.GetRequiredService<Microsoft.AspNetCore.Http.IHttpContextAccessor>().HttpContext = new Microsoft.AspNetCore.Http.DefaultHttpContext
            {
                User = new ClaimsPrincipal(new ClaimsIdentity([new Claim("active", me), new Claim("uuid", me)]))
            };
            var queued = await sender.Send(new NormeLin.Application.Tests.Endpoints.WorkUnitWithResult.WorkUnitWithResultCommandDto(3, 4));
            Assert.True(queued.IsSuccess, queued.Error?.Message);
            var status = await sender.Send(new NormeLin.Application.Tests.Endpoints.WorkUnitWithResultStatus.WorkUnitWithResultStatusQueryDto(queued.Value.Guid, null, null) { Guid = queued.Value.Guid });
            var cancelled = await client.PostAsync($"/api/Work units/endpoints/work-units/{queued.Value.Guid}/cancel", Json($"{{\"guid\":\"{queued.Value.Guid}\"}}"));

            // Test-only routes are mapped only while a debugger is attached at start.
            Assert.Equal(HttpStatusCode.NotFound, route.StatusCode);
            Assert.True(entities.IsSuccess, entities.Error?.Message);
            Assert.Contains(entities.Value.Items, entity => entity.Name == "TEST SUPPLIER A" && entity.Description == "test");
            Assert.Contains(entities.Value.Items, entity => entity.Name == "TEST SUPPLIER B");
            // The unit waits about fifty seconds before it answers: it is pending or running, and the work-unit route
            // cancels it.
            Assert.True(status.IsSuccess, status.Error?.Message);
            Assert.Contains(status.Value.Value.Status, new[] { GarteVia.Core.Dto.WorkUnit.WorkUnitStatusValueDto.Pending, GarteVia.Core.Dto.WorkUnit.WorkUnitStatusValueDto.Running });
            Assert.True(cancelled.IsSuccessStatusCode, await cancelled.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task AProfilesDimensions_AreStoredAsTheRequestGivesThem()
        {
            await using var data = new WebApplicationFactory<GarteVia.Data.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true"));
            using var client = data.CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token());

            var added = await client.PostAsync("/api/Profile",
                Json("{\"data\":{\"name\":\"IPE 240\",\"category\":4,\"unit\":0,\"profileDescription\":{\"H\":{\"value\":240}},\"maximumScrap\":0}}"));
            var addedBody = await added.Content.ReadAsStringAsync();
            Assert.True(added.IsSuccessStatusCode, addedBody);
            var read = await client.GetAsync($"/api/Profile/{JsonDocument.Parse(addedBody).RootElement.GetProperty("id").GetInt32()}");
            var readBody = await read.Content.ReadAsStringAsync();

            Assert.True(read.IsSuccessStatusCode, readBody);
            Assert.Equal(240, JsonDocument.Parse(readBody).RootElement.GetProperty("profileDescription").GetProperty("H").GetProperty("value").GetDouble());
        }

        [Fact]
        public async Task AProfile_IsReplacedByAnotherThroughItsWorkUnit_AndAReplaceByItselfIsRefused()
        {
            await using var data = new WebApplicationFactory<GarteVia.Data.API.Program>().WithWebHostBuilder(b => Bearer(b).UseSetting("useDb", "true"));
            using var client = data.CreateClient();
            var me = Guid.NewGuid().ToString();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token(new Claim("active", me), new Claim("uuid", me)));
            var ids = new int[2];
            for (var i = 0; i < 2; i++)
            {
                var added = await client.PostAsync("/api/Profile", Json($"{{\"data\":{{\"name\":\"UPN {100 + 20 * i}\",\"category\":4,\"unit\":0,\"profileDescription\":{{}},\"maximumScrap\":0}}}}"));
                ids[i] = JsonDocument.Parse(await added.Content.ReadAsStringAsync()).RootElement.GetProperty("id").GetInt32();
            }
            // An id apart from the Stock API's, whose articles the view test puts in this store under their own ids.
            var article = new ZalneBex.Default.Entities.Stock.StockArticle.StockArticleEntity { Id = 1_000_000 + ids[0], ProfileId = ids[0], Name = "UPN 100", ValuationUnitId = 1 };
            var offcut = new ZalneBex.Default.Entities.Nesting.PlateOffcut.PlateOffcutEntity { ProfileId = ids[0] };
            var bar = new ZalneBex.Default.Entities.Nesting.NestingBar.NestingBarEntity { ProfileId = ids[0] };
            using (var scope = data.Services.CreateScope())
            {
                using var db = new NormeLin.Services.SqlData.DataDbContext(
                    scope.ServiceProvider.GetRequiredService<Microsoft.EntityFrameworkCore.DbContextOptions<NormeLin.Services.SqlData.DataDbContext>>(), new SignedIn());
                db.AddRange(article, offcut, bar);
                await db.SaveChangesAsync();
            }

            async Task<JsonElement> Finished(HttpResponseMessage started)
            {
                var body = await started.Content.ReadAsStringAsync();
                Assert.True(started.StatusCode == HttpStatusCode.Accepted, body);
                var guid = JsonDocument.Parse(body).RootElement.GetProperty("guid").GetString();
                for (var attempt = 0; ; attempt++)
                {
                    var status = await client.GetAsync($"/api/profiles/replaceStatus/{guid}");
                    if (status.StatusCode != HttpStatusCode.Accepted || attempt == 100)
                        return JsonDocument.Parse(await status.Content.ReadAsStringAsync()).RootElement;
                    await Task.Delay(100);
                }
            }
            var replaced = await Finished(await client.PostAsync("/api/profiles/replace", Json($"{{\"id\":{ids[0]},\"newId\":{ids[1]}}}")));
            var itself = await client.PostAsync("/api/profiles/replace", Json($"{{\"id\":{ids[1]},\"newId\":{ids[1]}}}"));

            Assert.Equal((int)GarteVia.Core.Dto.WorkUnit.WorkUnitStatusValueDto.Completed, replaced.GetProperty("status").GetInt32());
            using (var scope = data.Services.CreateScope())
            {
                var db = scope.ServiceProvider.GetRequiredService<NormeLin.Services.SqlData.DataDbContext>();
                Assert.Equal(ids[1], db.Set<ZalneBex.Default.Entities.Stock.StockArticle.StockArticleEntity>().Single(a => a.Id == article.Id).ProfileId);
                Assert.Equal(ids[1], db.Set<ZalneBex.Default.Entities.Nesting.PlateOffcut.PlateOffcutEntity>().Single(o => o.Id == offcut.Id).ProfileId);
                Assert.Equal(ZalneBex.Default.Enums.ComputeStateEntity.Recompute, db.Set<ZalneBex.Default.Entities.Nesting.NestingBar.NestingBarEntity>().Single(b => b.Id == bar.Id).ComputeState);
            }
            Assert.Equal(HttpStatusCode.BadRequest, itself.StatusCode);
            Assert.Contains("Please choose a different profile", await itself.Content.ReadAsStringAsync());
        }
    }
}
