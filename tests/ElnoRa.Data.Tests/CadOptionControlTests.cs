using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElnoRa.Data.Cad.Autocad;
using ValvoNia.Cad.Autocad;
using Xunit;

namespace ElnoRa.Data.Tests
{
    public class CadOptionControlTests
    {
        [Fact]
        public void The_tooling_list_leaves_out_the_kinds_each_direction_cannot_use()
        {
            var import = new DxfToolingComboBoxDataCollection(false).Cast<DxfToolingComboBoxDataItem>().Select(i => i.Value).ToList();
            var export = new DxfToolingComboBoxDataCollection(true).Cast<DxfToolingComboBoxDataItem>().Select(i => i.Value).ToList();

            Assert.Contains(DxfToolingType.ExtrudedLine, import);
            Assert.DoesNotContain(DxfToolingType.Tangent, import);
            Assert.DoesNotContain(DxfToolingType.Undefined, import);
            Assert.Contains(DxfToolingType.Tangent, export);
            Assert.DoesNotContain(DxfToolingType.ExtrudedLine, export);
        }

        [Fact]
        public void The_title_block_editor_shows_the_header_rows_and_asks_for_the_defaults_on_reset()
        {
            var header = new HeaderOptions();
            header.HeaderTable.Add(new HeaderValueRow(0, "Drawing", "DRAWING"));
            header.HeaderTable.Add(new HeaderValueRow(1, "Order", "ORDER"));
            int resets = 0;
            using (var form = new Form())
            {
                var control = new AutocadHeaderOptionControl();
                form.Controls.Add(control);
                control.OnBtnResetClick += (s, e) => resets++;
                control.bsOptions.DataSource = header;
                form.Show();

                Assert.Equal(2, ((DataGridView)control.Controls.Find("dgvHeader", true)[0]).Rows.Count);
                Assert.Equal("headerbloc", control.Controls.Find("tbBlocName", true)[0].Text);
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control.Controls.Find("btnReset", true)[0], new object[] { EventArgs.Empty });
            }

            Assert.Equal(1, resets);
        }
    }
}
