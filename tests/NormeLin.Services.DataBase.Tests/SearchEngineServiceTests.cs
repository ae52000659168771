using System.Threading.Tasks;
using Microsoft.Extensions.Logging.Abstractions;
using NormeLin.Services.DataBase.SearchEngines;
using Xunit;

namespace NormeLin.Services.DataBase.Tests
{
    public class SearchEngineServiceTests
    {
        [Fact]
        public async Task GetLocationUrl_GivesTheMapLink_AndFailsWhenEveryPartIsBlank()
        {
            ISearchEngineService service = new SearchEngineService(NullLogger<SearchEngineService>.Instance);

            var found = await service.GetLocationUrl("Lyon", "France", "1 Main St", "");
            var blank = await service.GetLocationUrl(" ", null!, "", null!);

            Assert.Equal("https://maps.google.com/maps?q=1+Main+St+Lyon+France", found.Value!.Url);
            Assert.True(blank.IsFailure);
        }
    }
}
