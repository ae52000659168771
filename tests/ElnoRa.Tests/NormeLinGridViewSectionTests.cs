using System.Configuration;
using System.IO;
using ElnoRa.NormeLinGridView.Config;
using Xunit;

namespace ElnoRa.Tests
{
    public class NormeLinGridViewSectionTests
    {
        [Fact]
        public void A_grid_section_with_columns_filters_and_sorts_is_saved_and_read_back()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".config");
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration></configuration>");
            var map = new ExeConfigurationFileMap { ExeConfigFilename = path };
            try
            {
                var config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                var section = new NormeLinGridViewSection();
                config.Sections.Add("grid", section);
                section.Columns.Add(new ColumnElement("Name", 120, true, false, 0));
                section.Filters.Add(new FilterElement(0, 2, 1, "steel", true));
                section.Sort.Add(new SortElement(0, 2, "Name", 1, true));
                section.ColumnRecherche = 2;
                section.SortString = "Name ASC";
                section.ShowBar = true;
                config.Save();

                var read = (NormeLinGridViewSection)ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).GetSection("grid");

                Assert.Equal(120, read.Columns["Name"].Width);
                Assert.Equal("steel", read.Filters[0].FilterValue);
                Assert.Equal("Name", read.Sort[0].PropertyName);
                Assert.Equal(2, read.ColumnRecherche);
                Assert.Equal("Name ASC", read.SortString);
                Assert.True(read.ShowBar);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
