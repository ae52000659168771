using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class SupervisorLayoutTests
    {
        // The supervisor's dock layout hides the tabs of its layout document (its designer shows them) and turns them off
        // again when its configuration is applied; the dock tab it selects is the one of the workstation/entity/process/
        // workflow bar.
        [Fact]
        public void Layout_document_shows_no_tabs_and_the_selected_tab_is_the_side_bars()
        {
            using (var layout = new SupervisorLayout())
            {
                var layoutBar = layout.dotNetBarManagerSupervisorLayout.Bars["barLayout"];
                Assert.Same(layout.barLayout, layoutBar);
                Assert.False(layoutBar.AlwaysDisplayDockTab);
                Assert.False(layoutBar.TabNavigation);
                Assert.False(layoutBar.DockTabVisible);

                layoutBar.AlwaysDisplayDockTab = true;
                layoutBar.TabNavigation = true;
                layoutBar.DockTabVisible = true;
                layout.ApplyConfig();
                Assert.False(layoutBar.AlwaysDisplayDockTab);
                Assert.False(layoutBar.TabNavigation);
                Assert.False(layoutBar.DockTabVisible);

                layout.SelectedDockTab = 2;
                Assert.Equal(2, layout.SelectedDockTab);
                var sideBar = (DevComponents.DotNetBar.Bar)layout.dciProcess.ContainerControl;
                Assert.Same(layout.dciProcess, sideBar.SelectedDockContainerItem);
            }
        }
    }
}
