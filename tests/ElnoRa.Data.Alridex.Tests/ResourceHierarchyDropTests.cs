using System.Collections.Generic;
using ElnoRa.Data.Alridex.Plan;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class ResourceHierarchyDropTests
    {
        private static HashSet<ResourceTypeEx> Of(params ResourceTypeEx[] types) => new HashSet<ResourceTypeEx>(types);

        [Fact]
        public void A_vehicle_or_a_department_is_refused_under_a_top_level_site_or_department_without_an_undefined_root()
        {
            // The drop targets are top-level nodes of the hierarchy, so their ancestry is their own type alone.
            Assert.False(ResourceNode.AreCompatible(Of(ResourceTypeEx.Site), Of(ResourceTypeEx.Vehicle)));
            Assert.False(ResourceNode.AreCompatible(Of(ResourceTypeEx.Department), Of(ResourceTypeEx.Department, ResourceTypeEx.Workstation)));
            // A department under a site and a workstation under a department stay allowed.
            Assert.True(ResourceNode.AreCompatible(Of(ResourceTypeEx.Site), Of(ResourceTypeEx.Department)));
            Assert.True(ResourceNode.AreCompatible(Of(ResourceTypeEx.Department, ResourceTypeEx.Site), Of(ResourceTypeEx.Workstation)));
        }
    }
}
