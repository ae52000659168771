using System;
using System.Data;
using System.Resources;
using ElnoRa.Data.Alridex.Plan;
using NormeLin;
using NormeLin.Plm.WorkResource.Resource;
using NormeLin.Plm.WorkResource.ResourceCategory;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class ResourceNodeTests
    {
        [Fact]
        public void The_resource_node_stops_at_the_workstation_type_icons_it_loads_once()
        {
            var resources = new SP_DataTable("RESOURCE");
            resources.Columns.Add("RSC_NAM", typeof(string));
            var row = new Resource_Row(resources.Rows.Add("R"));

            // Its type initializer loads 108's workstation types, whose icons (WorkstationTypeResource) did not come.
            var error = Assert.Throws<TypeInitializationException>(() => new ResourceNode(row, new DataRow[0], new ResourceCategory_Table(new SP_DataTable("RESOURCE_CATEGORY"))));
            Assert.Contains("WorkstationTypeResource", Assert.IsType<MissingManifestResourceException>(error.InnerException).Message);
        }
    }
}
