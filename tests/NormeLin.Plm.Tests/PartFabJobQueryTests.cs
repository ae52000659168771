using System.Text.RegularExpressions;
using NormeLin.Plm.Part;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PartFabJobQueryTests
    {
        [Fact]
        public void The_fabrication_job_query_puts_the_assembling_jig_markers_at_the_start_of_their_lines()
        {
            string query = Part_Factory.GetAddingFabJobQuery("dbo.T_PCE_PARTFORTOOLING_PT", false);

            Assert.Matches(new Regex(@"^>GET_USER_ASSEMBLING_JIG\(0xA\)\r?$", RegexOptions.Multiline), query);
            Assert.Matches(new Regex(@"^>GET_USER_ASSEMBLING_JIG\(0xB\)\r?$", RegexOptions.Multiline), query);
        }
    }
}
