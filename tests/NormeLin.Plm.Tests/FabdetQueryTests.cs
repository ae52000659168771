using NormeLin.Plm.Fabdet;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class FabdetQueryTests
    {
        [Fact]
        public void The_fabjob_form_query_declares_the_table_it_selects_from_and_pairs_the_given_order()
        {
            string query = Fabdet_Factory.RequestGetByMefId(7, forFormFabjob: true);

            Assert.StartsWith("With ProcessingNestDet AS (", query);
            Assert.Contains(", FabdetAndNestdet As (", query);
            Assert.Contains("Select * from FabdetAndNestdet", query);
            Assert.Contains("nestdet.NestdetMefId = 7 ", query);
        }
    }
}
