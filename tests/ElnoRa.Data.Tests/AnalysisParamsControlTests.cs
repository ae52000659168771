using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using ElnoRa.Data.Cad;
using ValvoNia.Base.Enums;
using Xunit;

namespace ElnoRa.Data.Tests
{
    public class AnalysisParamsControlTests
    {
        // The measure boxes' SP_Val setter reads a hidden string on any change, so only the
        // check boxes and lists are moved here.
        [Fact]
        public void The_analysis_panel_shows_the_options_and_gives_back_an_edit()
        {
            var options = new AnalysisParamsOptions { ContourAnalysis = true, CutRound = CutRound.R10, MacroSawProfileL = true };
            using (var form = new Form())
            {
                var control = new AnalysisParamsControl();
                form.Controls.Add(control);
                form.Show();
                control.CadOptions = options;
                T Find<T>(string name) => (T)(object)control.Controls.Find(name, true)[0];

                Assert.True(Find<CheckBoxX>("chkContourAnalysis").Checked);
                Assert.True(Find<CheckBoxX>("chkSawOnAngles").Checked);
                Assert.Equal((int)CutRound.R10, Find<ElnoRa.SpComboBox>("cboCutRound").SelectedValue);
                Assert.True(Find<CheckBoxX>("chkMacroAnalysis").Enabled);

                Find<CheckBoxX>("chkMacroAnalysis").Checked = true;
                Find<CheckBoxX>("chkContourAnalysis").Checked = false;
            }

            Assert.True(options.MacroAnalysis);
            Assert.False(options.ContourAnalysis);
        }
    }
}
