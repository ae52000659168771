using System.IO;
using ValvoNia.Base.Ini;
using Xunit;

namespace ValvoNia.Base.Tests
{
    public class IniFileTests
    {
        [Fact]
        public void Reads_sections_and_keys_with_their_defaults()
        {
            var ini = new IniFile();
            Assert.True(ini.Open(new StringReader("; comment\n[Main]\nServer = db01 \nPort=1433\nSql=a=b\n")));

            Assert.Equal("db01", ini.GetString("Main", "Server", null));
            Assert.Equal(1433, ini.GetInt("Main", "Port", 0));
            Assert.Equal("a=b", ini.GetString("Main", "Sql", null));
            Assert.Equal("none", ini.GetString("Main", "Missing", "none"));
            Assert.Equal(7, ini.GetInt("Other", "Port", 7));
        }

        [Fact]
        public void TrimRight_keeps_leading_spaces_of_a_value()
        {
            var ini = new IniFile();
            ini.Open(new StringReader("[Main]\nName=  spaced  \n"), TrimValueStyle.TrimRight);

            Assert.Equal("  spaced", ini.GetString("Main", "Name", null));
        }

        [Fact]
        public void A_key_before_any_section_fails_the_read_and_clears_the_file()
        {
            var ini = new IniFile();

            Assert.False(ini.Open(new StringReader("Orphan=1\n[Main]\nKey=2\n")));
            Assert.Equal("gone", ini.GetString("Main", "Key", "gone"));
        }

        [Fact]
        public void Save_after_a_failed_open_keeps_a_corrupt_file_and_creates_a_missing_one()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vnb-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            try
            {
                string corrupt = Path.Combine(folder, "corrupt.ini");
                File.WriteAllText(corrupt, "Orphan=1\n[Main]\nKey=2\n");
                var ini = new IniFile();
                Assert.False(ini.Open(corrupt));
                ini.SetString("Main", "Other", "3");
                Assert.False(ini.Save());
                Assert.Contains("Orphan=1", File.ReadAllText(corrupt));

                string missing = Path.Combine(folder, "missing.ini");
                var created = new IniFile();
                Assert.False(created.Open(missing));
                created.SetString("Main", "Key", "4");
                Assert.True(created.Save());
                Assert.Contains("Key = 4", File.ReadAllText(missing));
            }
            finally
            {
                System.IO.Directory.Delete(folder, true);
            }
        }
    }
}
