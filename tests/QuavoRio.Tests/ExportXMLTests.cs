using System.IO;
using QuavoRio.ExportXML;
using Xunit;

namespace QuavoRio.Tests
{
    /// <summary>
    /// The options file the XML export leaves for its export tool (ExportXMLSettings.SaveToOldSettings / LoadFromOldSettings).
    /// (The export itself runs an outside program, ScribingSP&lt;version&gt;.exe, that is not in the tree.)
    /// </summary>
    public class ExportXMLTests
    {
        [Fact]
        public void OptionsFile_WrittenAndReadBack_KeepsTheValuesAndDefaultsTheMissingOnes()
        {
            string path = Path.Combine(Path.GetTempPath(), "QuavoRioTests.ExportToXML.ini");
            IniFile file = new IniFile(path);
            file.SetValue("USEROPTIONS", "Hidden_Precision", 2.5);
            file.SetValue("LANGUAGE", "English", "fr");
            file.Save();

            IniFile read = new IniFile(path);
            Assert.Equal(2.5, read.GetDblValue("USEROPTIONS", "Hidden_Precision", 4.0));
            Assert.Equal("fr", read.GetValue("LANGUAGE", "English", "en"));
            Assert.Equal(0.5, read.GetDblValue("USEROPTIONS", "Hidden_ScribingPrecision", 0.5));
            File.Delete(path);
        }

        [Fact]
        public void OptionsFile_ValueWithAPlusSign_IsReadBackUnchanged()
        {
            string path = Path.Combine(Path.GetTempPath(), "QuavoRioTests.PlusSign.ini");
            IniFile file = new IniFile(path);
            file.SetValue("USEROPTIONS", "Hidden_UdaPartComment2", "A+B");
            file.Save();

            IniFile read = new IniFile(path);
            Assert.Equal("A+B", read.GetValue("USEROPTIONS", "Hidden_UdaPartComment2", string.Empty));
            File.Delete(path);
        }
    }
}
