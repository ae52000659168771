using System.Collections.Generic;
using NormeLin.Base.PlateBizLen;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class PlateBizLenExclusionTests
    {
        [Fact]
        public void Lifting_the_only_excluded_thickness_frees_the_size()
        {
            var list = new PlateBizLenList();
            list.AddExclusion(3000, 1500, 10);

            list.RemoveExclusion(3000, 1500, new List<double> { 10 });

            Assert.False(list.IsExcluded(3000, 1500));
        }
    }
}
