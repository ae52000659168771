using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar.Controls;
using Xunit;

namespace ElnoRa.Tests
{
    public class UsinageUnitPickerTests
    {
        [Fact]
        public void The_index_checks_the_buttons_from_top_to_bottom_and_an_index_out_of_range_keeps_the_last_one()
        {
            using (var picker = new UsinageUnitPicker())
            {
                var buttons = picker.Controls[0].Controls.OfType<CheckBoxX>().ToDictionary(b => b.Name);
                var changed = new List<string>();
                picker.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

                // Index 2 is the third button from the top, named chv.
                picker.SP_Val = 2;
                Assert.True(buttons["chv"].Checked);
                Assert.Contains("SP_Val", changed);

                picker.SP_Val = 7;
                Assert.Equal(7, picker.SP_Val);
                Assert.True(buttons["chv"].Checked);
            }
        }
    }
}
