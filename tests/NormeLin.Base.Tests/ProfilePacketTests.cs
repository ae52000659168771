using System.Collections.Generic;
using NormeLin.Base.Profile;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class ProfilePacketTests
    {
        private static Profile_Row Profile(string category, double h, double b)
        {
            var dt = new NormeLin.SP_DataTable("PROFILE");
            dt.Columns.Add(Profile_Table.PRF_CAT, typeof(string));
            dt.Columns.Add(Profile_Table.PRF_H, typeof(double));
            dt.Columns.Add(Profile_Table.PRF_B, typeof(double));
            dt.Columns.Add(Profile_Table.PRF_PCK_WDT, typeof(int));
            dt.Columns.Add(Profile_Table.PRF_PCK_HGT, typeof(int));
            dt.Rows.Add(category, h, b, 0, 0);
            return new Profile_Table(dt)[0];
        }

        [Fact]
        public void A_single_layer_packet_of_round_tubes_offers_one_to_a_full_row()
        {
            List<int> counts = Profile("F", 20.0, 20.0).GetNbBarOnPacket(100, 100, true, false, false, 1, 1000);

            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, counts);
        }

        [Fact]
        public void A_rectangular_tube_packet_lays_its_larger_side_across_the_width()
        {
            Profile("E", 100.0, 50.0).GetDimPacket(6, 3, 2, 1000, false, out double width, out double height);

            Assert.Equal(200.0, width);
            Assert.Equal(150.0, height);
        }

        [Theory]
        [InlineData("F")]
        [InlineData("E")]
        public void A_packet_narrower_than_the_profile_holds_no_bar(string category)
        {
            Profile(category, 50.0, 50.0).GetColLgPacket(4, 30, 100, false, out int nbBarWidth, out int nbBarHeight);

            Assert.Equal(0, nbBarWidth);
            Assert.Equal(0, nbBarHeight);
        }
    }
}
