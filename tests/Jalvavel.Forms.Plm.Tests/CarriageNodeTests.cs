using System.Data;
using System.Reflection;
using DevComponents.AdvTree;
using Jalvavel.Forms.Plm.Ship;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class CarriageNodeTests
    {
        // A carriage node of the shipping explorer shows a shipment row under the shipment's name and keeps its id;
        // a row loaded again (a reload of the expanded node) is refreshed in place, not added twice.
        [Fact]
        public void Carriage_node_refreshes_a_shipment_row_in_place_on_reload()
        {
            var table = new DataTable();
            table.Columns.Add("SHP_ID", typeof(int));
            table.Columns.Add("SHP_NAM", typeof(string));
            table.Rows.Add(7, "EXP-001 ");
            table.Rows.Add(8, "EXP-002");
            var node = new CarriageNode(new Element("Truck 1", 3), new Element("P1", 5), MainShippingFilter.ProjectFilter);
            var loadRow = typeof(CarriageNode).GetMethod("LoadRow", BindingFlags.Instance | BindingFlags.NonPublic);

            loadRow.Invoke(node, new object[] { table.Rows[0] });
            loadRow.Invoke(node, new object[] { table.Rows[1] });
            table.Rows[0]["SHP_ID"] = 9;
            var again = (Node)loadRow.Invoke(node, new object[] { table.Rows[0] });

            Assert.Equal(2, node.Nodes.Count);
            Assert.Same(node.Nodes[0], again);
            Assert.Equal("EXP-001", again.Text);
            Assert.Equal(9, again.DataKey);
        }
    }
}
