using System.Linq;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class StandardProjectTreeTests
    {
        [Fact]
        public void The_composers_tree_loads_and_copies_only_the_checked_standard_projects()
        {
            using (var control = new DbTvStdProject())
            {
                // The project composer's load (its manager's FormVisible): the company's projects are read through a query
                // whose text is hidden, so none come here, and the tree stands empty.
                control.LoadData(1);
                var tree = control.Controls.OfType<AdvTree>().Single();
                Assert.Empty(tree.Nodes);

                // A standard project as the load puts it in, unchecked: the composer's save copies nothing from it
                // (with any table touched, the null tables would throw).
                var menu = new ButtonItem();
                var project = new StdProjectnNode(5, " STD-1 ", "Standard frames", menu, menu, menu, menu, menu);
                tree.Nodes.Add(project);
                Assert.Equal("STD-1", project.Text);
                Assert.True(control.BuildTable(null, null, null, null, null, null, null, null, null, false));

                // Checking it loads its drawings, assemblies and parts from the PLM database: here the connection stops at the
                // hidden strings of its connection string.
                var stop = Record.Exception(() => project.Checked = true);
                Assert.Contains("StdProjectnNode.LoadChildNodes", stop.StackTrace);
                Assert.Contains("ConnectionMsSql.ConstruitChaineConnexion", stop.StackTrace);
            }
        }
    }
}
