using System.ComponentModel;
using System.Windows.Forms;
using devDept.Geometry;
using ElnoRa;
using ElnoRa.Graphics.Drafter.DrafterInput;
using ElnoRa.Graphics.Tools;
using ValvoNia.Base.Enums;
using Xunit;

namespace ElnoRa.Graphics.Tests
{
    public class DrafterInputTests
    {
        [Fact]
        public void A_point_typed_in_both_fields_is_added_on_validate_and_the_fields_are_cleared()
        {
            var points = new BindingList<Point3D>();
            var input = new DrafterInputPoint(DraftMode.Line, points, new BindingEntityList(), Unite.Metrique);
            input.LoadInput();
            var x = (SpMeasureInput)input.Controls.Find("xMeasure", true)[0];
            var y = (SpMeasureInput)input.Controls.Find("yMeasure", true)[0];
            var validate = (Button)input.Controls.Find("btnValidate", true)[0];

            x.Value = 12.5;
            validate.PerformClick();
            Assert.Empty(points);

            y.Value = -3;
            validate.PerformClick();

            Assert.Single(points);
            Assert.Equal(12.5, points[0].X);
            Assert.Equal(-3, points[0].Y);
            Assert.Null(x.Value);
            Assert.Null(y.Value);
        }
    }
}
