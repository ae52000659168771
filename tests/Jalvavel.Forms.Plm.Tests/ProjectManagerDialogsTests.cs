using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Forms.Plm.ProjectManager;
using Jalvavel.Forms.Plm.ProjectManager.RotationChecking;
using ToolingFace = Jalvavel.Processes.Plm.RotationAnalyse.ToolingFace;
using ToolingType = Jalvavel.Processes.Plm.RotationAnalyse.ToolingType;
using Jalvavel.Processes.Plm.RotationAnalyse.Settings;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ProjectManagerDialogsTests
    {
        // The affair screen opens FormBuildPartGuidManager, loads it and, on OK, hands Options to the part-GUID process:
        // OK gives back the options the checkboxes are bound to, Cancel gives none.
        [Fact]
        public void Part_guid_dialog_hands_back_its_bound_options_on_ok_and_none_on_cancel()
        {
            using (var manager = new FormBuildPartGuidManager())
            {
                manager.Load();
                Assert.Null(manager.Options);
                manager.Form.btnOk.RaiseClick();
                Assert.Equal(DialogResult.OK, manager.Form.DialogResult);
                Assert.Same(manager.Form.bsOptions.DataSource, manager.Options);
                manager.Form.btnCancel.RaiseClick();
                Assert.Null(manager.Options);
            }
        }

        // The affair screen opens FormRotationPriorityManager(ProfileType.Tube), hands it the company's TypeRotationSettings
        // and, on OK, reads Settings back for the tube check: an edit in the tube tab comes back in Settings.Tube, the angle
        // settings untouched.
        [Fact]
        public void Rotation_priority_dialog_gives_back_the_tube_tab_edit()
        {
            var face = new Face(ToolingFace.FrontWeb);
            var tube = new RotationSettings { PrioritySettings = new PrioritySettings { Toolings = new List<ToolingPriority> { new ToolingPriority { ToolingType = ToolingType.Cut, Faces = new List<Face> { face } } } } };
            var angle = new RotationSettings { DrillThrough = true };
            using (var manager = new FormRotationPriorityManager(ProfileType.Tube))
            {
                manager.Load();
                manager.Settings = new TypeRotationSettings { Tube = tube, Angle = angle };

                var tubeEditor = Descendants(manager.Form).OfType<RotationPriorityControl>().Single(c => ReferenceEquals(c.Settings, tube));
                Descendants(tubeEditor).OfType<CheckBox>().Single().Checked = true;

                Assert.True(manager.Settings.Tube.DrillThrough);
                Assert.Equal(ToolingType.Cut, manager.Settings.Tube.PrioritySettings.Toolings.Single().ToolingType);
                Assert.True(manager.Settings.Angle == angle);
            }
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }
    }
}
