using NormeLin.Plm.Assembly;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class AssemblyFactoryQueryTests
    {
        [Fact]
        public void The_project_query_reads_the_multi_line_type_column_as_text()
        {
            string query = Assembly_Factory.sRequeteAssemblyForProject(5);

            Assert.Contains("CAST(ASS_TYP AS VARCHAR(max)) as ASS_TYP,", query);
            Assert.Contains("WHERE TAS_ASSEMBLY_ASS.COM_ID=5", query);
        }

        [Fact]
        public void The_drawing_quantity_request_runs_its_procedure_for_that_drawing()
        {
            string request = Assembly_Factory.RequestIdNamQtyForDrawing(42);

            Assert.Contains("EXECUTE TAS_SCHEDULE_PIECE_FILTER_QTY_SPFQ 42", request);
        }
    }
}
