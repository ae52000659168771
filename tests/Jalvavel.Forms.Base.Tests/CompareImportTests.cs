using System;
using System.Collections.Generic;
using ElnoRa.Data;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Base.Tests
{
    // The import compare screen (FormCompareImportManager, which 132's customer and CAM 3D imports open) shows the imported
    // rows in CompareGraphicsControl. Its FormStandard window cannot open under Mono, and loading the control stops at its
    // previews' stored settings (169's GraphicOptions.LoadFromLocalSettings, whose body did not come), so the control's
    // tree events are hooked as LoadControl hooks them after that step.
    public class CompareImportTests
    {
        private sealed class Compare : CompareGraphicsControl
        {
            public void Hook() => HandleEvents();
        }

        [Fact]
        public void Loading_the_control_stops_at_the_previews_stored_settings()
        {
            using (var compare = new CompareGraphicsControl())
            {
                var error = Assert.Throws<NotSupportedException>(() => compare.LoadControl());
                Assert.Contains("LoadFromLocalSettings", error.Message);
            }
        }

        [Fact]
        public void Selecting_a_file_row_without_a_drawing_asks_the_screen_for_it_and_other_rows_ask_nothing()
        {
            using (var host = new System.Windows.Forms.Form())
            {
                var compare = new Compare();
                host.Controls.Add(compare);
                host.Show();
                compare.Hook();
                var asked = new List<SpCompareNode>();
                compare.UpdateGraphics += (s, e) => asked.Add(e.Node);
                var file = new SpCompareNode("P1", 1, Level.Files, false);
                var row = new SpCompareNode("R1", 2, Level.Niveau0, false);
                compare.AdvTreeRight.Nodes.Add(file);
                compare.AdvTreeRight.Nodes.Add(row);

                compare.AdvTreeRight.SelectedNode = file;
                compare.AdvTreeRight.SelectedNode = row;

                Assert.Same(file, Assert.Single(asked));
            }
        }

        [Fact]
        public void Selecting_a_file_row_asks_for_its_drawing_and_for_the_attached_rows_drawing()
        {
            using (var host = new System.Windows.Forms.Form())
            {
                var compare = new Compare();
                host.Controls.Add(compare);
                host.Show();
                compare.Hook();
                var asked = new List<SpCompareNode>();
                compare.UpdateGraphics += (s, e) => asked.Add(e.Node);
                var file = new SpCompareNode("P1", 1, Level.Files, false);
                var origin = new SpCompareNode("P1", 1, Level.Files, false);
                file.NodeAttached = origin;
                compare.AdvTreeLeft.Nodes.Add(origin);
                compare.AdvTreeRight.Nodes.Add(file);

                compare.AdvTreeRight.SelectedNode = file;

                Assert.Equal(new[] { file, origin }, asked);
            }
        }

        [Fact]
        public void Disposing_the_control_twice_does_nothing_the_second_time()
        {
            var compare = new CompareGraphicsControl();
            compare.Dispose();
            Assert.Null(Record.Exception(() => compare.Dispose()));
        }
    }
}
