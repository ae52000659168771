using System.Runtime.Serialization;
using NormeLin.Plm.LinearAuto;
using Xunit;

namespace NormeLin.Plm.Tests
{
    // The profile's parts are grouped by workstation; RemovePartAuto keeps a group that it empties, and a part placed
    // afterwards (Algo's equivalence pass) must still reach a group of its own workstation.
    public class ProfilePartAutoCollectionTests
    {
        [Fact]
        public void A_part_for_another_workstation_does_not_fill_an_emptied_group()
        {
            WsAuto saw = new WsAuto(4), drill = new WsAuto(5);
            var first = (PartAuto)FormatterServices.GetUninitializedObject(typeof(PartAuto));
            var second = (PartAuto)FormatterServices.GetUninitializedObject(typeof(PartAuto));
            var groups = new ProfilePartAutoCollection();
            groups.Add(new PartAutoCollection { WsAuto = saw });
            groups[0].Add(first);

            Assert.Same(saw, groups.RemovePartAuto(first.NestdetRow));
            groups.SetPartAutoInPartAutoCollection(second, drill, null, false);

            Assert.Empty(groups[0]);
            Assert.Equal(2, groups.Count);
            Assert.Same(drill, groups[1].WsAuto);
            Assert.Same(second, Assert.Single(groups[1]));
        }
    }
}
