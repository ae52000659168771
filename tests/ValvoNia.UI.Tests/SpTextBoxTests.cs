using System.Drawing;
using ValvoNia.UI;
using ValvoNia.UI.Enums;
using Xunit;

namespace ValvoNia.UI.Tests
{
    [Collection("Style")]
    public class SpTextBoxTests
    {
        [Fact]
        public void AMandatoryFieldShowsTheMandatoryColoursUnlessReadOnly()
        {
            Variables.SoftStyle = ColorSchemePlm.Sp2025;
            using (var box = new SpTextBox())
            {
                box.MandatoryField = true;
                Assert.Equal(Variables.ColorChampObligatoire, box.BackColor);
                Assert.Equal(Color.White, box.ForeColor);

                box.ReadOnly = true;
                Assert.Equal(SystemColors.Control, box.BackColor);
            }
        }

        [Fact]
        public void ManualColoursWinAndATransparentBackgroundBecomesWhite()
        {
            using (var box = new SpTextBox { MandatoryField = true, ReadOnly = true })
            {
                box.BackColor = Color.Transparent;
                box.ForeColor = Color.Navy;
                Assert.Equal(SystemColors.Control, box.BackColor);

                box.AllowManualBackColor = true;
                Assert.Equal(Color.White, box.BackColor);
                Assert.Equal(Color.Navy, box.ForeColor);
            }
        }

        [Fact]
        public void ToUpperRaisesTypedText()
        {
            using (var box = new SpTextBox { ToUpper = true })
            {
                box.Text = "ipe 200";
                Assert.Equal("IPE 200", box.Text);
            }
        }

        [Fact]
        public void ToUpperTellsOneEditOnce()
        {
            using (var box = new SpTextBox { ToUpper = true })
            {
                int changes = 0;
                box.TextChanged += (s, e) => changes++;
                box.Text = "ipe 200";

                Assert.Equal(1, changes);
            }
        }

        [Fact]
        public void TheFocusHighlightTakesTheMandatoryBackground()
        {
            Variables.SoftStyle = ColorSchemePlm.Sp2025;
            using (var box = new SpTextBox())
            {
                box.MandatoryField = true;

                Assert.Equal(Variables.ColorChampObligatoire, box.FocusHighlightColor);
            }
        }
    }
}
