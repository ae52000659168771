using System.Windows.Forms;
using ElnoRa.Data.Alridex.Stock.HeatListEditor;
using ElnoRa.Data.Alridex.Stock.ViewModels;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class HeatListEditorTests
    {
        [Fact]
        public void The_heats_edited_in_the_drop_down_come_back_on_Ok_and_a_repeated_number_is_flagged()
        {
            using (var form = new Form())
            using (var editor = new HeatListEditor())
            {
                form.Controls.Add(editor);
                form.Show();
                editor.Value = new HeatValueList { new HeatValue { Number = "C12", CheckNumber = "K1" } };

                editor.ShowDropDown();
                var panel = Assert.IsType<HeatListPanelEditor>(editor.DropDownControl);
                HeatViewModelList heats = panel.Value;
                Assert.Equal("C12", Assert.Single(heats).Number);
                heats.Add(new HeatViewModel { Number = "C12" });
                Assert.True(heats.HasError);
                heats[1].Number = "C13";
                Assert.False(heats.HasError);

                ((IButtonControl)panel.Controls.Find("btnOk", true)[0]).PerformClick();

                Assert.Equal("C12, C13", editor.Text);
                Assert.Equal(new[] { "K1", null }, editor.Value.ConvertAll(h => h.CheckNumber).ToArray());
            }
        }
    }
}
