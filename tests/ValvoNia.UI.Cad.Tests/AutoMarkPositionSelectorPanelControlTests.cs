using ValvoNia.Cad.AutoMark;
using ValvoNia.UI.Cad.Controls;
using Xunit;

namespace ValvoNia.UI.Cad.Tests
{
    public class AutoMarkPositionSelectorPanelControlTests
    {
        [Fact]
        public void DisablingTheSelectedPosition_FallsBackToTheCentre()
        {
            using (var panel = new AutoMarkPositionSelectorPanelControl())
            {
                panel.SelectedLocation = MarkLocation.TopLeft;
                int changes = 0;
                panel.SelectedLocationChanged += (sender, e) => changes++;

                panel.TopLeftEnabled = false;

                Assert.Equal(MarkLocation.MiddleCenter, panel.SelectedLocation);
                Assert.Equal((int)MarkLocation.MiddleCenter, panel.SelectedLocationBindable);
                Assert.Equal(1, changes);
            }
        }
    }
}
