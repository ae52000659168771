using System.Data;
using Jalvavel.Forms.Plm.Ship;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AssociateMefTests
    {
        // The MEF association dialog builds one node per part of the carriage from the rows of its query: the part's
        // MEF ids, names and LMF ids come as comma lists, and the LMF list as the text "NULL" while no LMF exists. The
        // node offers the part's MEFs, the first one of the list chosen.
        [Fact]
        public void Part_with_two_mefs_and_no_lmf_offers_both_mefs()
        {
            var table = new DataTable();
            foreach (var column in new[] { "AC_IDM", "ASQ_IDM", "ASB_IDM", "PRT_IDM" })
                table.Columns.Add(column, typeof(int));
            foreach (var column in new[] { "AFF_PRJ", "ASQ_NOM", "ASB_NOM", "PRT_NOM", "MEF_ID_LIST", "MEF_NAM_LIST", "LMF_ID_LIST" })
                table.Columns.Add(column, typeof(string));
            table.Rows.Add(1, 2, 3, 4, "P1", "D1", "A1", "PT1", "12,7", "MEF_B,MEF_A", "NULL");

            var node = new AssociateMefNode(new DataView(table)[0]);
            node.BuildNode();

            Assert.False(node.IsOnError);
            Assert.Equal("MEF_B", node.SelectedValue.ToString());
        }
    }
}
