using System.Data;
using System.IO;
using Jalvavel.Interfaces.Plm.FabJobProduction.Ein;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Building the import stops at its constructor's first line, the licence manager (VelviLor.Manager, over the missing
    // native Sentinel library), and its Run refuses without a licence; the tests read the .ein file through the file
    // reader that Run hands each file to.
    public class EuropalEinImportTests
    {
        private const string Plugin = "Jalvavel.Interfaces.Plm.FabJobProduction.Ein";

        [Fact]
        public void The_loader_lists_the_ein_import_as_a_fabjob_production_import()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(PluginLoader.DllPath(Plugin));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.FabJobProductionImport, -1));
            Assert.Equal(typeof(Import).FullName, item.TypeObject.FullName);
        }

        [Fact]
        public void An_ein_file_gives_its_workspace_material_plate_count_size_and_last_time_and_stops_at_a_blank_line()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ein");
            File.WriteAllLines(file, new[]
            {
                "## workspace laser1",
                "## material 'S235",
                "3",
                "1500 3000 8 0",
                "## time &1,5",
                "## time &2,5",
                "",
                "## workspace after",
            });
            try
            {
                var ein = new EinFile(file);
                ein.ProcessFile();

                Assert.Equal("LASER1", ein.WsName);
                Assert.Equal("S235", ein.MatName);
                Assert.Equal(3, ein.PlateQty);
                Assert.Equal(3000, ein.PlateLen);   // size Y is the length
                Assert.Equal(1500, ein.PlateWdt);
                Assert.Equal(8, ein.PlateThk);
                Assert.Equal(2.5, ein.PlateTime);
                Assert.Equal(0, ein.PartList.Rows.Count);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
