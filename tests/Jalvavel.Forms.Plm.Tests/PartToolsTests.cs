using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using NormeLin;
using NormeLin.Plm.PhaseView;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PartToolsTests
    {
        // The phases that the job builder is opened on (one row is enough for it to open).
        private static PhaseView_Table Phases(int rows)
        {
            var dt = new SP_DataTable("PHASEVIEW");
            dt.Columns.Add("PCE_ID", typeof(int));
            for (int i = 0; i < rows; i++)
                dt.Rows.Add(i + 1);
            return new PhaseView_Table(dt);
        }

        [Fact]
        public void The_weight_job_builder_refuses_no_phases_or_no_project_and_opens_with_Ok_off()
        {
            Assert.Throws<ArgumentNullException>(() => new FormWeightJobBuilderManager(null, 5));
            Assert.Throws<ArgumentException>(() => new FormWeightJobBuilderManager(Phases(0), 5));
            Assert.Throws<ArgumentOutOfRangeException>(() => new FormWeightJobBuilderManager(Phases(1), 0));

            var manager = new FormWeightJobBuilderManager(Phases(1), 5);
            // No job name prefix yet: nothing can be built.
            Assert.False(manager.Form.btnOk.Enabled);
        }

        [Fact]
        public void The_check_button_asks_for_the_unchecked_parts_and_its_entry_for_all()
        {
            var button = new CheckPartButton();
            var asked = new List<int>();
            button.CheckParts += (s, e) => asked.Add((int)e.Filter);

            var main = (ButtonItem)button.SubItems[0];
            var entry = (ButtonItem)((ButtonItem)button.SubItems[1]).SubItems[0];
            main.RaiseClick();
            entry.RaiseClick();
            button.RaiseCheckPart();

            Assert.Equal(new[] { (int)CheckPartFilter.UncheckedParts, (int)CheckPartFilter.AllParts, (int)CheckPartFilter.UncheckedParts }, asked);
        }

        [Fact]
        public void The_mef_tree_sorts_numbers_by_value_and_names_by_their_numbers()
        {
            Node Make(string text, string tag)
            {
                var node = new Node { Text = text };
                node.Cells[0].Tag = tag;
                return node;
            }
            Node p10 = Make("P10", "10"), p9 = Make("P9", "9");

            Assert.True(new NodeComparerMef(0, false, false).Compare(p10, p9) > 0);
            Assert.True(new NodeComparerMef(0, true, false).Compare(p10, p9) < 0);
            Assert.True(new NodeComparerMef(0, false, true).Compare(p9, p10) < 0);
        }

        [Fact]
        public void The_log_report_shows_its_text_and_closes_on_Enter_only()
        {
            var manager = new FormLogManager("2 parts checked", "Check", "check.log");
            manager.Load();
            manager.Form.Show();
            Assert.Equal("Check", manager.Form.Text);
            Assert.Equal("2 parts checked", manager.Form.rtbCompteRendu.Text);

            MethodInfo keyDown = typeof(Form).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
            keyDown.Invoke(manager.Form, new object[] { new KeyEventArgs(Keys.Return | Keys.Shift) });
            Assert.False(manager.Form.IsDisposed);
            keyDown.Invoke(manager.Form, new object[] { new KeyEventArgs(Keys.Return) });
            Assert.True(manager.Form.IsDisposed);
        }

        [Fact]
        public void The_grid_button_cell_flips_its_value_between_plus_and_minus()
        {
            var cell = new GridCellButton { Value = "+" };
            var editor = (MyGridButtonXEditControl)Activator.CreateInstance(cell.EditorType);
            editor.InitializeContext(cell, null);

            editor.PerformClick();
            Assert.Equal("-", cell.Value);
            editor.PerformClick();
            Assert.Equal("+", cell.Value);
        }
    }
}
