using NormeLin.Plm.PartProcesses;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PartProcessesQueryTests
    {
        [Fact]
        public void The_company_query_keeps_only_the_processes_of_that_company_with_their_own_company()
        {
            string query = PartProcesses_Factory.GetPartProcessesByCpyIdQuery(7);

            Assert.Contains("JOIN COMPANY ON COMPANY.CPY_ID = PAR_PRC.CPY_ID", query);
            Assert.Contains("WHERE PAR_PRC.CPY_ID = 7", query);
        }
    }
}
