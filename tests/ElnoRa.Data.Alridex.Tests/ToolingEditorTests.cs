using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam.ToolingValue;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class ToolingEditorTests
    {
        [Fact]
        public void The_chamfer_editor_holds_a_copy_of_its_value_and_refuses_a_unit_that_is_none()
        {
            var editor = new ChamferEditor.ChamferEditor();
            var given = new ChamferValue(Unite.Metrique, ChamferModificationType.Unknown, PartChamferSide.Top);
            editor.Value = given;

            Assert.NotSame(given, editor.Value);
            Assert.Equal(PartChamferSide.Top, editor.Value.ChamferSide);
            Assert.Equal(string.Empty, editor.Text);
            Assert.Throws<System.ArgumentOutOfRangeException>(() => editor.DefaultUnit = Unite.Null);
        }

        [Fact]
        public void The_cutting_editor_shows_the_angles_of_its_value()
        {
            var editor = new CuttingEditor.CuttingEditor();
            editor.Value = new CuttingValue { WebAngle = 45 };
            Assert.StartsWith("ANGLE: 45", editor.Text);

            editor.Value.FlangeAngle = -30;
            Assert.Contains("-30", editor.Text);
        }
    }
}
