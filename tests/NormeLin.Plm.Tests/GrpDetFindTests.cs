using NormeLin.Plm.GrpDet;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class GrpDetFindTests
    {
        [Fact]
        public void FindByCatAndPre_finds_the_detail_of_a_text_prefix()
        {
            var dt = new SP_DataTable("GRP_DET");
            dt.Columns.Add("CAT_ID_ROUTG", typeof(string));
            dt.Columns.Add("GDT_PRE", typeof(string));
            dt.Rows.Add("P", "IPE");
            dt.Rows.Add("T", "HEA");
            dt.Schema = true;
            var details = new GrpDet_Table(dt);

            GrpDet_Row row = details.FindByCatAndPre("P", "IPE");

            Assert.NotNull(row);
            Assert.Equal("IPE", row.GDT_PRE);
            Assert.Null(details.FindByCatAndPre("P", "HEA"));
        }
    }
}
