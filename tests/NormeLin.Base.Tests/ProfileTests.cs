using System;
using NormeLin.Base.Profile;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class ProfileTests
    {
        private static Profile_Table Profiles(params object[][] rows)
        {
            var dt = new NormeLin.SP_DataTable("PROFILE");
            dt.Columns.Add(Profile_Table.PRF_CAT, typeof(string));
            dt.Columns.Add(Profile_Table.PRF_UNI, typeof(int));
            dt.Columns.Add(Profile_Table.PRF_H, typeof(double));
            dt.Columns.Add(Profile_Table.PRF_B, typeof(double));
            foreach (object[] row in rows)
                dt.Rows.Add(row);
            return new Profile_Table(dt);
        }

        [Fact]
        public void Profiles_of_one_category_are_similar_when_their_dimensions_match_within_a_hundredth()
        {
            Profile_Table table = Profiles(
                new object[] { "D", (int)Unite.Metrique, 100.0, 80.0 },
                new object[] { "D", (int)Unite.Metrique, 100.004, 80.0 },
                new object[] { "D", (int)Unite.Metrique, 100.02, 80.0 },
                new object[] { "L", (int)Unite.Metrique, 100.0, 80.0 });

            Assert.True(table[0].HaveSameDim(table[1], false));
            Assert.False(table[0].HaveSameDim(table[2], false));
            Assert.False(table[0].HaveSameDim(table[3], false));
        }
    }
}
