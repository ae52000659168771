using System.Windows.Forms;
using Xunit;

namespace ElnoRa.Tests
{
    public class SpComboboxEnumBindedTests
    {
        private enum Thickness
        {
            Thin = 2,
            Thick = 7,
        }

        [Fact]
        public void SpValue_gives_the_member_of_the_selected_value_when_the_values_do_not_run_from_zero()
        {
            using (var form = new Form())
            {
                var combo = new SpComboboxEnumBinded();
                form.Controls.Add(combo);
                combo.SetType<Thickness>();

                combo.Value = Thickness.Thick;

                Assert.Equal(Thickness.Thick, combo.SpValue);
            }
        }
    }
}
