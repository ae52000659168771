using System.IO;
using System.Windows.Forms;
using ValvoNia.Base.Ini;
using Xunit;

namespace Jalvavel.Forms.Base.Tests
{
    public class SelectIniSectionTests
    {
        private static IniFile Sections()
        {
            var ini = new IniFile();
            ini.Open(new StringReader("[TRADUCTION_FR]\nA=1\n[Network]\nB=2\n[Assembly.Weld]\nC=3\n"));
            return ini;
        }

        [Fact]
        public void Lists_only_the_known_sections_and_returns_the_chosen_one_on_ok()
        {
            using (var manager = new FormSelectIniSectionManager(Sections()))
            {
                manager.Load();
                var combo = manager.Form.cbSection;

                // IniFile keeps section names in lower case.
                Assert.Equal(new[] { "traduction_fr", "assembly.weld" }, new[] { combo.Items[0].ToString(), combo.Items[1].ToString() });
                Assert.Equal(2, combo.Items.Count);

                combo.SelectedIndex = 1;
                manager.Form.btnOk.RaiseClick();

                Assert.Equal(DialogResult.OK, manager.Form.DialogResult);
                Assert.Equal("assembly.weld", manager.SelectedIniSection.Name.ToString());
            }
        }

        [Fact]
        public void Ok_with_no_section_chosen_keeps_the_dialog_open()
        {
            using (var manager = new FormSelectIniSectionManager(Sections()))
            {
                manager.Load();
                manager.Form.btnOk.RaiseClick();

                Assert.Equal(DialogResult.None, manager.Form.DialogResult);
                Assert.Null(manager.SelectedIniSection);
            }
        }
    }
}
