using System;
using System.IO;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Autocad;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Xunit;
using DxfExport = Jalvavel.Interfaces.Plm.Autocad2D.Export.Export;
using DxfExportOptions = Jalvavel.Interfaces.Plm.Autocad2D.Export.ExportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // Building the DXF export stops at its constructor's licence lookup (VelviLor.Manager, over the missing native Sentinel
    // library), and its run checks the DXFExport feature first, then reads the phase's plates from the PLM database. What it
    // runs for each plate is run here with the link's options as the PLM stores them: DxfConverter.CreateFile, whose new
    // DxfPart stops at the hidden strings (its nomenclature's errors read 171's hidden-string runtime).
    public class AutocadExportTests
    {
        [Fact]
        public void The_loader_lists_the_export_under_its_link_id_and_building_it_stops_at_the_licence_lookup()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectExport, 14));
            Assert.Equal(typeof(DxfExport).FullName, item.TypeObject.FullName);

            Assert.Null(item.GetInstance());
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.Equal("VelviLor.Manager", Assert.IsType<TypeInitializationException>(error.InnerException).TypeName);
        }

        [Fact]
        public void A_plate_file_is_created_with_the_stored_options_and_its_part_stops_at_the_hidden_strings()
        {
            DxfExportOptions stored = new DxfExportOptions();
            stored.OneFolderByProject = true;
            DxfExportOptions options = LinkDllLoader.Deserialize(LinkDllLoader.Serialize(stored), typeof(DxfExportOptions)) as DxfExportOptions;
            Assert.True(options.OneFolderByProject);
            Assert.NotNull(options.AutocadExportOptions);

            string path = Path.Combine(Path.GetTempPath(), "dxfexp_" + Guid.NewGuid().ToString("N") + ".dxf");
            Assert.Throws<TypeInitializationException>(() => DxfConverter.CreateFile(path, new Part("P1"), options.AutocadExportOptions));
            Assert.False(File.Exists(path));
        }
    }
}
