using System.Xml;
using Jalvavel.Interfaces.CalroRex.Import;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Building the import stops at its constructor's first line, the licence manager (VelviLor.Manager, over the missing
    // native Sentinel library), and setting a notch value reaches hidden strings (171's NotchTransformOptions); past the
    // licence, each file goes through the native StepGR.dll converter and the link row is
    // saved to the database.
    public class CalroRexImportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.CalroRex.Import";

        [Fact]
        public void The_loader_lists_the_calrorex_import_as_a_project_import()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, -1));
            Assert.Equal(typeof(Import).FullName, item.TypeObject.FullName);
        }

        [Fact]
        public void The_converter_settings_and_the_ini_section_come_back_through_the_loaders_xml()
        {
            // The notch values stay at their defaults: setting one reaches the hidden strings of 171's notch options.
            var steps = new XmlDocument();
            steps.LoadXml("<Etape><Unite>1</Unite></Etape>");
            var options = new ImportOptions { StepOptions = steps, Section = "S1", Unit = Unite.Imperial };

            var back = (ImportOptions)LinkDllLoader.Deserialize(LinkDllLoader.Serialize(options), typeof(ImportOptions));

            Assert.Equal("1", back.StepOptions.SelectSingleNode("/Etape/Unite").InnerText);
            Assert.Equal("S1", back.Section);
            Assert.Equal(Unite.Imperial, back.Unit);
            Assert.False(back.CanDeleteImportedFiles);
        }
    }
}
