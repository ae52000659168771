using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Data.MatCodThk;
using ElnoRa.Data.StockProducts;
using NormeLin;
using NormeLin.Base.Funct_Fam;
using NormeLin.MySQL;
using System.Reflection;
using ValvoNia.Base.Enums;
using Xunit;

namespace ElnoRa.Data.Tests
{
    public class JobsInTests
    {
        [Fact]
        public void The_material_thickness_grid_toggles_a_cell_between_none_and_default_and_leaves_locked_cells()
        {
            using (var grid = new DgvMatCodThk())
            {
                grid.Columns.Add("t5", "5");
                grid.Columns.Add("t8", "8");
                grid.Columns.Add("t10", "10");
                grid.Rows.Add(0, 3, -1);

                grid.ToggleSelection(0, 0);
                grid.ToggleSelection(0, 1);
                grid.ToggleSelection(0, 2);

                Assert.Equal(1, grid.GetSelection(0, 0));
                Assert.Equal(0, grid.GetSelection(0, 1));
                Assert.Equal(-1, grid.GetSelection(0, 2));
            }
        }

        [Fact]
        public void The_export_button_refuses_a_link_kind_it_does_not_list_and_keeps_its_menu()
        {
            var button = new ButtonItem();
            button.SubItems.Add(new ButtonItem());
            var export = new ButtonExport { BtnExport = button };

            Assert.Throws<ArgumentOutOfRangeException>(() => export.Refresh(LinkType.Diffusion));
            Assert.Equal(1, button.SubItems.Count);
        }
        [Fact]
        public void The_family_tree_hangs_each_family_under_its_loaded_parent()
        {
            var dt = new SP_DataTable("FUNCT_FAM") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            foreach (var column in new[] { "FAM_NAME", "FAM_DES", "FAM_PRD_HINT_SPEC1", "FAM_PRD_HINT_SPEC2", "FAM_PRD_HINT_SPEC3", "FAM_PRD_HINT_SPEC4", "FAM_PRD_HINT_SPEC5" })
                dt.Columns.Add(column, typeof(string));
            foreach (var column in new[] { "FAM_ID", "FAM_PID", "FAM_SYS", "FAM_MAJO" })
                dt.Columns.Add(column, typeof(int));
            dt.Rows.Add("Beams", null, null, null, null, null, null, 1, null, 0, 0);
            dt.Rows.Add("HEA", null, null, null, null, null, null, 2, 1, 0, 0);
            dt.Rows.Add("Plates", null, null, null, null, null, null, 3, 9, 0, 0);
            using (var tree = new TvFunctFamilies { FunctFamTable = new Funct_Fam_Table(dt) })
            {
                typeof(TvFunctFamilies).GetMethod("FillTree", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, null);

                Assert.Equal(2, tree.Nodes.Count);
                Assert.Equal(2, Assert.Single(tree.Nodes[0].Nodes).DataKey);
                Assert.Equal(3, tree.Nodes[1].DataKey);
            }
        }
    }
}
