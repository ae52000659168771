using System;
using System.IO;
using System.Reflection;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Ifc;
using Xunit;
using IfcImport = Jalvavel.Interfaces.Plm.Ifc.Import;
using IfcLinkOptions = Jalvavel.Interfaces.Plm.Ifc.ImportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // Building the IFC import stops under Mono at its BackgroundImport's worker form (user32 GetActiveWindow), and its run
    // checks the IFCImport feature first. What its worker runs first for each file is run here with the options it falls back
    // to (stored options do not read back: their setters name hidden strings, so DeserializeOptions gives defaults), then
    // IfcFile.Read. Under Mono the read stops at 108's
    // Directory.HasWriteAccess (Windows access rules), whose error path logs SP0014 and leaves the model unread;
    // ConvertToCam3D with the options' ConverterOptions then gives nothing.
    public class IfcImportTests
    {
        [Fact]
        public void The_loader_lists_the_import_under_its_link_id_and_building_it_stops_at_the_worker_form()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, 4));
            Assert.Equal(typeof(IfcImport).FullName, item.TypeObject.FullName);

            Assert.Null(item.GetInstance());
            var error = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(item.TypeObject));
            Assert.IsType<EntryPointNotFoundException>(error.InnerException);
        }

        [Fact]
        public void An_ifc_beam_file_is_taken_and_its_read_stops_at_the_write_access_check_under_mono()
        {
            Assert.Null(LinkDllLoader.Deserialize(LinkDllLoader.Serialize(new IfcLinkOptions()), typeof(IfcLinkOptions)));
            IfcLinkOptions options = new IfcLinkOptions();
            Assert.Equal((int)LinkImportUnitMode.Metric, options.UnitMode);

            string dir = Path.Combine(Path.GetTempPath(), "ifc_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "beam.ifc");
            File.WriteAllText(path, "ISO-10303-21;\nHEADER;\nFILE_SCHEMA(('IFC2X3'));\nENDSEC;\nDATA;\n" +
                "#30=IFCISHAPEPROFILEDEF(.AREA.,'HEA200',$,200.,190.,6.5,10.,18.);\n#31=IFCDIRECTION((0.,0.,1.));\n" +
                "#32=IFCEXTRUDEDAREASOLID(#30,$,#31,2500.);\n#35=IFCBEAM('1kTvXnbbzCWw8lcMd1dR4o',$,'B1','HEA200',$,$,$,'P1');\n" +
                "ENDSEC;\nEND-ISO-10303-21;\n");
            try
            {
                IfcFile ifcFile = new IfcFile(path);
                Assert.True(ifcFile.IsValid);
                Assert.False(ifcFile.Read());
                Assert.StartsWith("SP0014" + dir, ifcFile.Log);
                Assert.Null(ifcFile.ConvertToCam3D(options.ConverterOptions));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Outside_the_technical_debug_mode_the_converter_options_drop_the_debug_outputs_and_the_assembly_filter()
        {
            IfcLinkOptions options = new IfcLinkOptions();
            options.ConverterOptions.WriteCam = true;
            options.ConverterOptions.WriteCam3D = true;
            options.ConverterOptions.AssemblyNameFilter = "A1";

            IfcConverterOptions converter = options.ConverterOptions;
            Assert.False(converter.WriteCam);
            Assert.False(converter.WriteCam3D);
            Assert.Equal(string.Empty, converter.AssemblyNameFilter);
        }
    }
}
