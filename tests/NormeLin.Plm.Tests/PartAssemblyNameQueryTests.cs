using NormeLin.Plm.Part;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PartAssemblyNameQueryTests
    {
        [Fact]
        public void The_assembly_name_query_passes_the_given_prefix_to_the_name_function()
        {
            string query = Part_Factory.sRequeteIdNamForAssembly(7, "P1", "aslid");

            Assert.Contains("fu_Announce_GetPrmAsString('7', 'P1') AS assnam", query);
            Assert.Contains("AND assemblyid = 7", query);
        }
    }
}
