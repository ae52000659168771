using System;
using System.Data;
using ElnoRa.Data.Alridex.Plan;
using NormeLin;
using NormeLin.Plm.WorkResource.Resource;
using NormeLin.Plm.WorkResource.ResourceCategory;
using ValvoNia.Base.Enums;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class ResourceNodeTests
    {
        // A workstation resource: named by its row, its kind read from its type, its image the icon of its workstation
        // type (108's workstation-type icons, blank placeholders, which its type initializer loads once).
        [Fact]
        public void A_workstation_resource_node_is_named_by_its_row_and_shows_its_type_icon()
        {
            var resources = new SP_DataTable("RESOURCE");
            foreach (string column in new[] { "RSC_NAM", "RSC_NAM_ORIG" })
                resources.Columns.Add(column, typeof(string));
            foreach (string column in new[] { "RSC_ID", "RSC_TYP", "RCA_ID", "RSC_SCHEDULE_TYPE", "RSC_SUB_TYP" })
                resources.Columns.Add(column, typeof(int));
            var row = new Resource_Row(resources.Rows.Add("Scie 1", "", 1, (int)ResourceType.Workstation, 5, 0, (int)ValvoNia.Base.WorkstationType.WsType.Saw));

            var categories = new SP_DataTable("RESOURCE_CATEGORY");
            categories.Columns.Add("RCA_ID", typeof(int));
            categories.Columns.Add("RCA_NAM", typeof(string));
            categories.PrimaryKey = new[] { categories.Columns["RCA_ID"] };

            var node = new ResourceNode(row, new DataRow[0], new ResourceCategory_Table(categories));

            Assert.Equal("Scie 1", node.Text);
            Assert.Equal(ResourceTypeEx.Workstation, node.TypeEx);
            Assert.NotNull(node.Image);
        }
    }
}
