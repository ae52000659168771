using System.Reflection;
using System.Runtime.Serialization;
using NormeLin.Base.Profile;
using NormeLin.Plm.LinearAuto;
using ValvoNia.Base.Enums;
using Xunit;

namespace NormeLin.Plm.Tests
{
    // The bar nesting marks each item placed on a bar with the equal-angle test of the bar's stock source
    // (LinearNestingBarAuto.SetTrusquinsDiametre, on a workstation without notch, drill or trusquin limits).
    public class NestDorrevikAutoTests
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

        private static bool ItemMarkedEqualAngle(Profile_Row profile)
        {
            var bar = (LinearNestingBarAuto)FormatterServices.GetUninitializedObject(typeof(LinearNestingBarAuto));
            bar.NestDorrevikAuto = new NestDorrevikAuto(1, profile);
            typeof(LinearNestingBarAuto).GetField("_wsAuto", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bar, new WsAuto(4));
            var item = (LinearNestingItemAuto)FormatterServices.GetUninitializedObject(typeof(LinearNestingItemAuto));

            bar.SetTrusquinsDiametre(item, bar.WsAuto);

            return item.IsEqualAngle;
        }

        [Fact]
        public void Only_an_angle_whose_legs_match_within_a_hundredth_is_an_equal_angle()
        {
            Profile_Table profiles = Profiles(
                new object[] { "L", (int)Unite.Metrique, 100.0, 100.004 },
                new object[] { "L", (int)Unite.Metrique, 100.0, 80.0 },
                new object[] { "B", (int)Unite.Metrique, 200.0, 200.0 });

            Assert.True(ItemMarkedEqualAngle(profiles[0]));
            Assert.False(ItemMarkedEqualAngle(profiles[1]));
            // A beam of equal height and width is no angle (ProfileHelper refuses other categories).
            Assert.False(ItemMarkedEqualAngle(profiles[2]));
        }
    }
}
