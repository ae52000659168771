using System;
using System.IO;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Cad.Autocad;
using ValvoNia.Cad.Import;
using Xunit;
using DxfLinkOptions = Jalvavel.Interfaces.Plm.Autocad2D.Import.ImportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // Building the DXF import (project import 14) stops under Mono at its BackgroundImport's worker form (user32
    // GetActiveWindow), as the STEP import's does; its run checks the DXFImport feature. What its worker runs for each file
    // after the licence check is run here, the link's options as the PLM stores them
    // (LinkDllLoader.Serialize/Deserialize), then DxfFile.Read. The part it builds next (DxfPart with the options' profile
    // precision) stops at the hidden strings: the new part checks its nomenclature, whose errors read 171's hidden-string runtime.
    public class AutocadImportTests
    {
        // The link as the PLM lists it (project import 14) and builds it: its run needs the built object.
        [Fact]
        public void The_loader_lists_the_dxf_import_under_its_link_id_and_building_it_stops_at_the_worker_form()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(ValvoNia.Base.Enums.LinkType.ProjectImport, 14));
            Assert.Equal(typeof(Jalvavel.Interfaces.Plm.Autocad2D.Import.Import).FullName, item.TypeObject.FullName);

            var error = Assert.Throws<System.Reflection.TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }

        // The run opens its review screen through FormImportAutocadManager (when the options ask for it or a file holds an
        // error), as here; building the screen (FormImportAutocad) stops at its dimensioning toolbar (169's
        // ToolbarDimensioning), whose resources are read through 169's hidden strings.
        [Fact]
        public void The_dxf_review_screen_opened_through_its_manager_stops_at_the_dimensioning_toolbar_resources()
        {
            Exception error = Record.Exception(() => new Jalvavel.Interfaces.Plm.Autocad2D.Import.FormImportAutocadManager(new CadImportFileCollection(), new DxfLinkOptions(), false));
            Assert.NotNull(error);
            Assert.Contains("ToolbarDimensioning", error.ToString());
            Assert.Contains("ResourceStrings", error.ToString());
        }

        [Fact]
        public void A_dxf_outline_is_read_with_the_stored_options_and_its_part_stops_at_the_hidden_strings()
        {
            DxfLinkOptions options = LinkDllLoader.Deserialize(LinkDllLoader.Serialize(new DxfLinkOptions()), typeof(DxfLinkOptions)) as DxfLinkOptions;
            Assert.Equal("CARTOUCHE", options.AutocadImportOptions.HeaderOptions.HeaderBlocName);
            Assert.Equal(0.1, options.ProfileErrorPrecision, 6);

            // a 200 x 100 plate outline as one closed polyline on layer CONTOUR, with the layer table
            string path = Path.Combine(Path.GetTempPath(), "dxf_" + Guid.NewGuid().ToString("N") + ".dxf");
            File.WriteAllText(path, string.Join("\n", new[] { "0", "SECTION", "2", "TABLES", "0", "TABLE", "2", "LAYER",
                "0", "LAYER", "2", "0", "62", "7", "6", "CONTINUOUS", "0", "LAYER", "2", "CONTOUR", "62", "1", "6", "CONTINUOUS", "0", "ENDTAB", "0", "ENDSEC",
                "0", "SECTION", "2", "ENTITIES", "0", "LWPOLYLINE", "8", "CONTOUR", "90", "4", "70", "1",
                "10", "0", "20", "0", "10", "200", "20", "0", "10", "200", "20", "100", "10", "0", "20", "100",
                "0", "ENDSEC", "0", "EOF" }) + "\n");
            try
            {
                DxfFile dxfFile = new DxfFile(path);
                Assert.True(dxfFile.Read());
                Assert.False(dxfFile.HasError(CadImportErrorLevel.Error));
                Assert.Single(dxfFile.Entities);

                Assert.Throws<TypeInitializationException>(() => new DxfPart(dxfFile, options.ProfileErrorPrecision));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
