using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Jalvavel.Forms.Data.FileData;
using Xunit;

namespace Jalvavel.Forms.Data.Tests
{
    public class WizardTreeHelperTests
    {
        private sealed class Config : IFileConfig<MaterialFileConfigItem>, IFileConfigList<MaterialFileConfigItem>
        {
            public MaterialFileConfigItem[] Items { get; set; }
            public string Name => "Steel";
            public IFileConfig<MaterialFileConfigItem>[] List => new IFileConfig<MaterialFileConfigItem>[] { this };
        }

        private static MaterialFileConfigItem Material(string name)
        {
            var item = new MaterialFileConfigItem();
            item.SetPropertyValue(MaterialFileConfigItem.MAT_NAM, name);
            return item;
        }

        [Fact]
        public void The_wizard_tree_lists_each_label_once_and_gives_back_the_ticked_items()
        {
            var s235 = Material("S235");
            var config = new Config { Items = new[] { s235, Material("S355"), Material("S235") } };
            var tree = new AdvTree();

            tree.LoadWizardConfig(config);

            Node root = tree.Nodes.Cast<Node>().Single();
            Assert.Equal(new[] { "S235", "S355" }, root.Nodes.Cast<Node>().Select(n => n.Text).ToArray());
            root.Nodes[0].Checked = true;
            Assert.Same(s235, tree.GetSelectedItems().Single());
        }

        [Fact]
        public void A_parent_of_ticked_and_unticked_visible_children_is_indeterminate_hidden_ones_do_not_count()
        {
            var parent = new Node("p");
            parent.Nodes.Add(new Node("a") { Checked = true });
            var hidden = new Node("b") { Checked = false };
            parent.Nodes.Add(hidden);

            hidden.Visible = false;
            parent.UpdateCheckedNode();
            Assert.Equal(CheckState.Checked, parent.CheckState);

            hidden.Visible = true;
            parent.UpdateCheckedNode();
            Assert.Equal(CheckState.Indeterminate, parent.CheckState);
        }
    }
}
