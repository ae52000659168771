using System;
using System.IO;
using Jalvavel.Interfaces.Fenlenix.File;
using Xunit;
using Action = Jalvavel.Interfaces.Fenlenix.File.Action;
using Path = System.IO.Path;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // Jalvavel.Interfaces.Fenlenix: the job import is tested in FenlenixJobImportTests. These tests run the reader of the
    // acquisition XML file the import reads on a small file.
    public class FenlenixTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "fenlenix-" + Guid.NewGuid().ToString("N"));

        public FenlenixTests()
        {
            Directory.CreateDirectory(this.dir);
        }

        public void Dispose()
        {
            Directory.Delete(this.dir, true);
        }

        [Fact]
        public void A_file_under_an_xml_root_is_read_on_the_second_try_with_its_pieces_and_their_dstv_coded_holes()
        {
            string path = Path.Combine(this.dir, "job.xml");
            File.WriteAllText(path,
                "<xml><Piece><ProjectNumber>P100</ProjectNumber><Mark>M12</Mark><Length>2400.5</Length><Quantity>3</Quantity><Action>UPDATE</Action>" +
                "<PreparationOperations><Holes>" +
                "<Hole><ReferencePlaneParam>v</ReferencePlaneParam><HoleTypeParam></HoleTypeParam><Diameter>22</Diameter></Hole>" +
                "<Hole><ReferencePlaneParam>o</ReferencePlaneParam><HoleTypeParam>g</HoleTypeParam><Diameter>16</Diameter></Hole>" +
                "</Holes></PreparationOperations></Piece></xml>");

            Piece piece = Assert.Single(FileHelper.LoadFromFile(path).Pieces);

            Assert.Equal("P100", piece.ProjectNumber);
            Assert.Equal("M12", piece.Mark);
            Assert.Equal(2400.5, piece.Length);
            Assert.Equal(3, piece.Quantity);
            Assert.Equal(Action.Update, piece.Action);
            Assert.Equal(2, piece.PreparationOperations.Holes.Count);
            Assert.Equal(HolePlane.Web, piece.PreparationOperations.Holes[0].ReferencePlaneParam);
            Assert.Equal(HoleType.Hole, piece.PreparationOperations.Holes[0].HoleTypeParam);
            Assert.Equal(HolePlane.TopFlange, piece.PreparationOperations.Holes[1].ReferencePlaneParam);
            Assert.Equal(HoleType.Tapping, piece.PreparationOperations.Holes[1].HoleTypeParam);
            Assert.Equal(16, piece.PreparationOperations.Holes[1].Diameter);
        }

        [Fact]
        public void A_file_under_neither_root_fails_with_the_first_tries_error()
        {
            string path = Path.Combine(this.dir, "bad.xml");
            File.WriteAllText(path, "<Job><Piece /></Job>");

            Assert.Throws<InvalidOperationException>(() => FileHelper.LoadFromFile(path));
        }
    }
}
