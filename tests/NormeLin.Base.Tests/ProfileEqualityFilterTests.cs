using System.Data;
using NormeLin.Base.ProfileEquality;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class ProfileEqualityFilterTests
    {
        [Fact]
        public void The_equivalent_profile_filter_selects_the_paired_profile_in_the_same_material()
        {
            var dt = new NormeLin.SP_DataTable("ProfileEqualities");
            dt.Columns.Add("PRF_ID1", typeof(int));
            dt.Columns.Add("PRF_ID2", typeof(int));
            dt.Rows.Add(5, 9);
            var equalities = new ProfileEquality_Table(dt);

            string filter = ProfileEquality_Table.GetProfileEqualityFilter(5, 3, equalities, null, true);

            var parts = new DataTable();
            parts.Columns.Add("PRF_ID", typeof(int));
            parts.Columns.Add("MAT_ID", typeof(int));
            parts.Rows.Add(9, 3);
            parts.Rows.Add(9, 4);
            parts.Rows.Add(7, 3);
            DataRow[] found = parts.Select("1 = 1" + filter);

            Assert.Single(found);
            Assert.Equal(9, found[0]["PRF_ID"]);
            Assert.Equal(3, found[0]["MAT_ID"]);
        }
    }
}
