using QuavoRio.Api;
using QuavoRio.Api.Model;
using QuavoRio.ExportCAM3D;
using QuavoRio.ExportCAM3D.Export;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;

namespace QuavoRio.Tests
{
    /// <summary>
    /// What the Cam3D export reads from a model part, through the export's own conversions. (The export itself cannot run
    /// here: ExportCAM3DApplication reads its name, and Material.IsConcrete its compared name, through hidden strings.)
    /// </summary>
    public class ExportCAM3DTests : TeklaModel
    {
        [Fact]
        public void ModelPart_GivesTheExportItsNameAndCoordinateSystem()
        {
            Beam beam = new Beam(new Point(0, 0, 0), new Point(1000, 0, 0)) { Name = "BEAM" };
            beam.Profile.ProfileString = "HEA200";
            Assert.True(beam.Insert());
            IApi api = TeklaHelper.GetApiManager(null, ValvoNia.Cad.Tekla.TeklaVersion.Tekla2026, true);
            api.ConnectToCurrentModel();
            IModelObjectEnumerator all = api.CurrentModel.GetModelObjectSelector().GetAllObjects();
            Assert.True(all.MoveNext());
            IPart part = (IPart)api.CreateInstanceFrom(all.Current);

            Assert.Equal("BEAM", part.GetPartName());
            CoordinateSystem3D cs = part.GetCoordinateSystem().AsCoordinateSystem3D();
            Assert.Equal(0, cs.Origin.X, 6);
            Assert.True(cs.AxisX.X > 0);
            Assert.Equal(0, cs.AxisX.Y, 6);
            Assert.Equal(0, cs.AxisX.Z, 6);
        }

        [Fact]
        public void DstvOption_PicksThePartsTheExportRecordsForDstv()
        {
            var options = new ExportCAM3DUserOptions();
            Assert.Null(options.ExportDSTVParts);

            options.ExportDstv = true;
            Assert.Null(options.ExportDSTVParts);
            options.DstvExportType = (int)DstvExportType.PartsWIthErrors;
            Assert.Equal(1, options.ExportDSTVParts);
            options.DstvExportType = (int)DstvExportType.PartsWIthCNCData;
            Assert.Equal(0, options.ExportDSTVParts);
        }

        [Fact]
        public void LogRows_ShowTheProcessTimeInMilliseconds()
        {
            var partRow = new ExportLogPartRow();
            partRow.AddProcessTime(System.TimeSpan.FromSeconds(1.5));
            var assemblyRow = new ExportLogAssemblyRow();
            assemblyRow.AddProcessTime(System.TimeSpan.FromSeconds(1.5));

            // The 17-character time column holds the milliseconds alone.
            string column = " " + "1500 ms".PadLeft(17) + " ";
            Assert.Contains(column, partRow.ToString());
            Assert.Contains(column, assemblyRow.ToString());
        }
    }
}
