using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Forms.Plm.ProjectManager;
using Jalvavel.Forms.Plm.ProjectManager.RotationChecking;
using Jalvavel.Processes.Plm.SynchPart;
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

        // The part-synch screen builds a PartDisplayRow for each processed part before adding it to its grid; a part with
        // suggested project parts gets an editable combo in its file cell, the single suggestion chosen.
        [Fact]
        public void Part_synch_row_with_a_suggestion_is_built_before_it_joins_a_grid()
        {
            var project = new DbItem(1, "P1");
            var profile = new DbItem(2, "IPE200");
            var material = new DbItem(3, "S235");
            var suggestion = new Part(10, "A1", project, profile, material, 1000, 200, "", "", "", "", "", ValvoNia.Base.Enums.Unite.Millimeter);
            var processed = new PartProcessed(11, "A1", project, profile, material, 1000, 200, "", "", "", "", "", ValvoNia.Base.Enums.Unite.Millimeter, null, null, false);
            processed.SuggestionPartList = new[] { suggestion };

            var row = new PartDisplayRow(processed, NormeLin.Plm.Enums.PartProcessedSyncMissmatchStatus.None, false, false, 0.01);

            Assert.False(row.Cells[6].ReadOnly);
            Assert.Same(suggestion, processed.SelectedPart);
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
