using System.Windows.Forms;
using Xunit;

namespace ElnoRa.Data.Tests
{
    public class SpTabStripTests
    {
        [Fact]
        public void Clicking_a_level_shows_its_panel_unless_a_handler_cancels_the_change()
        {
            using (var strip = new SpTabStrip())
            using (var first = new Panel())
            using (var second = new Panel())
            {
                var levelA = new ButtonLevel { AttachedControl = first };
                var levelB = new ButtonLevel { AttachedControl = second };
                strip.Items.Add(levelA);
                strip.Items.Add(levelB);

                levelA.RaiseClick();
                Assert.Same(levelA, strip.SelectedTab);
                Assert.True(levelA.Checked);

                bool cancel = true;
                int changed = 0;
                strip.SelectedTabChanging += (s, e) => e.Cancel = cancel;
                strip.SelectedTabChanged += (s, e) => changed++;
                levelB.RaiseClick();
                Assert.Same(levelA, strip.SelectedTab);
                Assert.Equal(0, changed);

                cancel = false;
                levelB.RaiseClick();
                Assert.Same(levelB, strip.SelectedTab);
                Assert.False(levelA.Checked);
                Assert.False(first.Visible);
                Assert.Equal(1, changed);
            }
        }
    }
}
