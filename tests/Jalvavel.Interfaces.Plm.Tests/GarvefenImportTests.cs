using System;
using System.IO;
using System.Linq;
using Jalvavel.Interfaces.Plm.Garvefen;
using Jalvavel.Interfaces.Plm.Garvefen.Xml;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Xunit;
using LinkType = ValvoNia.Base.Enums.LinkType;
using GarvefenImport = Jalvavel.Interfaces.Plm.Garvefen.Import.Import;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The Garvefen import's run checks its licence feature first, and the DSTV data of each part is converted through CCam's
    // hidden tables (see DstvImportTests). What it reads from each file is run here: Serializer.Deserialize, the project's
    // names, the beam of the transfer element with its head values, parts (frame, reference, NC data) and weld seams.
    public class GarvefenImportTests
    {
        private const string File1 =
            "<Project Name=\"PRJ1\"><Sequence Name=\"SEQ1\"><Load Name=\"L1\"><Batch Name=\"B1\"><Nest Name=\"N1\">" +
            "<transfer><HEAD NAME=\"BEAM1\" JOB_NR=\"J7\"><STRING NAME=\"Profile\" VALUE=\"HEA200\" /><INT NAME=\"Number\" VALUE=\"2\" /></HEAD>" +
            "<ASSEMBLY><PART NAME=\"P7\" ID=\"ID-P7\" TYPE=\"ATTACHED_PART\"><FRAME><BASE X=\"10.5\" Y=\"20\" Z=\"-30\" /><RX X=\"1\" Y=\"0\" Z=\"0\" />" +
            "<RY X=\"0\" Y=\"1\" Z=\"0\" /></FRAME><REFERENCE DATA_TYPE=\"DSTV\" FILE_NAME=\"p7.nc1\" /></PART></ASSEMBLY>" +
            "<PROCESS><WELDING><SEAM NAME=\"W1\" ID=\"S-1\" A=\"4\"><CONTOUR><POINT X=\"0\" Y=\"0\" Z=\"0\"><FACE_REF PART_ID=\"ID-P7\" />" +
            "<FACE_REF PART_ID=\"ID-P8\" /></POINT></CONTOUR></SEAM></WELDING></PROCESS></transfer>" +
            "</Nest></Batch></Load></Sequence></Project>";

        [Fact]
        public void The_loader_lists_the_import_under_its_link_id()
        {
            LinkDllLoader loader = LinkDllLoader.GetDllLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Jalvavel.Interfaces.Plm.dll"));
            LinkTypeObject item = Assert.Single(loader.LinkObjectCollection.GetItems(LinkType.ProjectImport, 9));
            Assert.Equal(typeof(GarvefenImport).FullName, item.TypeObject.FullName);
        }

        [Fact]
        public void A_transfer_file_gives_the_beam_its_parts_and_its_seams()
        {
            string path = Path.Combine(Path.GetTempPath(), "garvefen_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, File1);
            try
            {
                Project project = Serializer.Deserialize(path);

                Assert.Equal("PRJ1", project.Name);
                Assert.Equal("SEQ1", project.Sequence.Name);
                Beam beam = project.Sequence.Load.Batch.Nest.Beam;
                Assert.Equal("BEAM1", beam.Head.Name);
                Assert.Equal(new[] { "Profile=HEA200", "Number=2" }, beam.Head.HeadValues.Select(v => v.Name + "=" + v.Value));

                Part part = Assert.Single(beam.Assembly);
                Assert.Equal(PartType.AttachedPart, part.Type);
                Assert.Equal("p7.nc1", part.Reference.FileName);
                Assert.True(string.IsNullOrEmpty(part.NcData));
                var origin = part.Frame.Base.GetAsPoint();
                Assert.Equal(new[] { 10.5, 20.0, -30.0 }, new[] { origin.X, origin.Y, origin.Z });

                Seam seam = Assert.Single(beam.Process.Welding);
                Assert.Equal(new[] { "ID-P7", "ID-P8" }, seam.Contour[0].FaceRefs.Select(f => f.PartId));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
