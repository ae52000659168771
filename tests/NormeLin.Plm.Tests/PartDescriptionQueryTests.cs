using NormeLin.Plm.Part;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PartDescriptionQueryTests
    {
        [Fact]
        public void The_description_query_returns_the_asked_column_for_references_starting_with_the_prefix()
        {
            string query = Part_Factory.QueryGetAllDifferentDescriptionForCopany(3, "AB", "VALUE");

            Assert.Contains("SELECT PCEFULLDESCRIPTION AS VALUE FROM PART", query);
            Assert.Contains("AND PCEREFERENCE LIKE 'AB' + '%'", query);
            Assert.Contains("AND ASSREFERENCE LIKE 'AB' + '%'", query);
        }
    }
}
