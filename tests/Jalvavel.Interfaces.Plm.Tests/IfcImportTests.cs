using System;
using System.IO;
using ValvoNia.Cad.Ifc;
using Xunit;
using IfcLinkOptions = Jalvavel.Interfaces.Plm.Ifc.ImportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The IFC import itself is not in the build yet (its options screen has no InitializeComponent piece and its manager reads
    // IFC option enums of another version): what its worker runs first for each file is run here with the options it falls back
    // to (stored options do not read back: their setters name hidden strings, so DeserializeOptions gives defaults), then
    // IfcFile.Read. Under Mono the read stops at 108's Directory.HasWriteAccess (Windows access rules), whose error path logs
    // SP0014 and leaves the model unread; ConvertToCam3D with the options' ConverterOptions is not reached.
    public class IfcImportTests
    {
        [Fact]
        public void An_ifc_beam_file_is_taken_and_its_read_stops_at_the_write_access_check_under_mono()
        {
            IfcLinkOptions options = new IfcLinkOptions();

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
                Assert.Equal((int)Jalvavel.Processes.Api.Model.Link.LinkImportUnitMode.Metric, options.UnitMode);
                Assert.False(ifcFile.Read());
                Assert.StartsWith("SP0014" + dir, ifcFile.Log);
                Assert.Null(ifcFile.ConvertToCam3D(options.ConverterOptions));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
