using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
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
        public void CamXmlProject_LinksEachPhaseAddress()
        {
            new Tekla.Structures.Model.Model().GetProjectInfo().Address = "1 Main Street";
            IApi api = TeklaHelper.GetApiManager(null, ValvoNia.Cad.Tekla.TeklaVersion.Tekla2026, true);
            api.ConnectToCurrentModel();
            // Its application reads its name through a hidden string, so only the settings the project reads are given.
            var application = (ExportCAM3DApplication)FormatterServices.GetUninitializedObject(typeof(ExportCAM3DApplication));
            var settings = new ExportCAM3DSettings();
            settings.UserOptions.FileExportType = (int)FileExportType.CAMXML;
            typeof(QuavoRio.Application.TeklaApplication).GetField("settings", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(application, settings);
            var export = new QuavoRio.ExportCAM3D.ExportCAM3D(application);
            typeof(TeklaStructures).GetField("api", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(export, api);
            var phases = new Dictionary<int, ValvoNia.Cad.Cam3D.Cam3D>();
            for (int phase = 1; phase <= 2; phase++)
            {
                phases[phase] = new ValvoNia.Cad.Cam3D.Cam3D();
                phases[phase].BaseData.Addresses.Add(new ValvoNia.Cad.Cam3D.BaseData.Address { Id = 10 * phase });
            }
            export.PhasesCam3D = phases;

            var project = new QuavoRio.ExportCAM3D.Export.ProjectStructure.Project(export).GetProject();

            Assert.Equal(new[] { 10, 20 }, project.Addresses.Select(address => address.AddressId));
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
