using NormeLin.SearchEngines;
using Xunit;

namespace NormeLin.Tests
{
    public class SearchEngineTests
    {
        [Fact]
        public void A_location_link_joins_the_address_city_and_country_into_the_map_query()
        {
            var url = SearchEngine.GetLocationUrl("Lyon", "France", "1 Main St", "");
            Assert.Equal("https://maps.google.com/maps?q=1+Main+St+Lyon+France", url);
        }

        [Fact]
        public void An_ampersand_or_a_space_in_the_city_stays_inside_the_map_query()
        {
            var url = SearchEngine.GetLocationUrl("Saint Denis", "France", "2 Rue A&B", "");
            Assert.Equal("https://maps.google.com/maps?q=2+Rue+A%26B+Saint+Denis+France", url);
        }

        [Fact]
        public void No_link_is_built_when_every_part_is_blank()
        {
            Assert.Null(SearchEngine.GetLocationUrl(" ", null, "", null));
        }
    }
}
