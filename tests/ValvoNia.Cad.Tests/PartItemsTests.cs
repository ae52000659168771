using ValvoNia.Cad.Cam3D.ProjectStructure;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class PartItemsTests
    {
        [Fact]
        public void FindByAssembly_SeesAnItemAddedAfterTheFirstLookup()
        {
            var part = new Part("P1");
            var link = new PartAssembly(7, 1);
            part.Assemblies.Add(link);
            var first = new PartItem(0, link.Id);
            part.PartItems.Add(first);
            Assert.Equal(new[] { first }, part.PartItems.FindByAssembly(7));

            var second = new PartItem(1, link.Id);
            part.PartItems.Add(second);

            Assert.Equal(new[] { first, second }, part.PartItems.FindByAssembly(7));
        }
    }
}
