using System.Linq;
using NormeLin.Base.MaterialEquality;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class MaterialEqualityTests
    {
        private static MaterialEquality_Table Pairs(params int[][] pairs)
        {
            var dt = new NormeLin.SP_DataTable("MAT_EQU");
            dt.Columns.Add("MAT_ID1", typeof(int));
            dt.Columns.Add("MAT_ID2", typeof(int));
            foreach (int[] pair in pairs)
                dt.Rows.Add(pair[0], pair[1]);
            return new MaterialEquality_Table(dt);
        }

        [Fact]
        public void A_pair_linking_two_groups_makes_one_group()
        {
            var groups = MaterialEquality.MaterialEquality.ListFromTable(Pairs(
                new[] { 1, 2 }, new[] { 3, 4 }, new[] { 2, 3 }));

            Assert.Single(groups);
            Assert.Equal(new[] { 1, 2, 3, 4 }, groups[0].BradavanMaterialId.OrderBy(id => id));
        }
    }
}
