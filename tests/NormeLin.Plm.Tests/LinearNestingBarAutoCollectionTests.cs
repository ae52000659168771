using System.Reflection;
using System.Runtime.Serialization;
using NormeLin.Plm.LinearAuto;
using NormeLin.Plm.LinearNesting;
using Xunit;

namespace NormeLin.Plm.Tests
{
    // The profile's completed-bar list drops a bar whose key it already holds (test mode); in the manual choice the list
    // is cleared and the chosen bar added back (Algo.SplitMethodMinPriority).
    public class LinearNestingBarAutoCollectionTests
    {
        [Fact]
        public void A_bar_added_again_after_Clear_is_kept()
        {
            var bar = (LinearNestingBarAuto)FormatterServices.GetUninitializedObject(typeof(LinearNestingBarAuto));
            bar.NestDorrevikAuto = new NestDorrevikAuto(1, null);
            typeof(LinearNestingBarAuto).GetField("_wsAuto", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bar, new WsAuto(4));
            typeof(LinearNestingBarAuto).GetField("_items", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bar, new LinearNestingList<LinearNestingItemAuto>(bar));
            var bars = new LinearNestingBarAutoCollection(true);
            bars.Add(bar);

            bars.Clear();
            bars.Add(bar);

            Assert.Same(bar, Assert.Single(bars));
        }
    }
}
