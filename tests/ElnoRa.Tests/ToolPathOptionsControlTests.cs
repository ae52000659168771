using System.Windows.Forms;
using ElnoRa.ToolPath;
using ElnoRa.ToolPath.File;
using Xunit;

namespace ElnoRa.Tests
{
    public class ToolPathOptionsControlTests
    {
        [Fact]
        public void Saving_writes_the_shown_values_back_to_the_options_and_to_the_template_of_that_name()
        {
            using (var form = new Form())
            using (var control = new ToolPathOptionsControl())
            {
                form.Controls.Add(control);
                var options = new ToolPathOptions { Name = "Plasma", MachineType = MachineType.LeftTipoG, Origin = 2, StartCut = "M7" };

                control.LoadFromOptions(options);
                control.SaveOptions(false);

                Assert.Equal(MachineType.LeftTipoG, options.MachineType);
                var template = Assert.Single(options.IsoTemplate);
                Assert.Equal("Plasma", template.Name);
                Assert.Equal("M7", template.StartCut);
                // The new template does not copy the origin; only the save mirrors it from the screen.
                Assert.Equal(2, template.Origin);
            }
        }
    }
}
