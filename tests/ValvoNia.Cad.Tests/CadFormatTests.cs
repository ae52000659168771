using System.IO;
using System.Linq;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Dstv.Entity;
using ValvoNia.Cad.GXF;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.NCX;
using ValvoNia.Cad.Step;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    // The project's own readers and writers of text formats (DSTV, NCX, STEP attributes, GXF).
    public class CadFormatTests
    {
        // A DSTV NC part: the ST header (24 positional lines, one comment), one web hole and a closed web contour.
        private const string DstvPart =
            "ST\n** sample part\nORDER1\nDRAWING1\n1\nP1\nS235JR\n2\nIPE200\nI\n" +
            "1000.00\n200.00\n100.00\n8.50\n5.60\n12.00\n22.40\n0.768\n0.000\n0.000\n0.000\n0.000\n\n\n\n\n" +
            "BO\n  v  100.00u  50.00  22.00\n" +
            "AK\n  v    0.00u   0.00  0.00\n  v 1000.00u   0.00  0.00\n  v 1000.00u 200.00  0.00\n  v    0.00u 200.00  0.00\n  v    0.00u   0.00  0.00\n" +
            "EN\n";

        private static string Write(string name, string text)
        {
            string path = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + "_" + name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void DstvFile_ReadsHeaderHoleAndContour()
        {
            var file = new DstvFile(Write("p1.nc1", DstvPart));

            Assert.True(file.Read());

            Dstv.Dstv part = Assert.Single(file.DstvCollection);
            Assert.Equal("P1", part.StEntity.Piece);
            Assert.Equal("S235JR", part.StEntity.Nuance);
            Assert.Equal(2, part.StEntity.Qty);
            Assert.Equal(DstvProfil.PRF_I, part.StEntity.Code_prf);
            Assert.Equal(1000.0, part.StEntity.Length, 3);
            Assert.Equal(22.4, part.StEntity.Weight, 3);
            var hole = Assert.Single(part.HoleCollection);
            Assert.Equal(DstvNiv.WEB, hole.Niv);
            Assert.Equal(100.0, hole.X, 3);
            Assert.Equal(50.0, hole.Y, 3);
            Assert.Equal(22.0, hole.D, 3);
            Assert.Equal(5, part.AkCollection.Count);
            Assert.Equal(200.0, part.AkCollection[2].Y, 3);
            Assert.True(part.AkCollection.First().Start);
            Assert.True(part.AkCollection.Last().Fin);
        }

        // Path of DstvConverter.ToCam3D(ncData, options): the NC text is opened as a stream, then read.
        // (Read used to return false for a stream, since it only opened files by name.)
        [Fact]
        public void DstvFile_OpenedFromAStream_IsRead()
        {
            var file = new DstvFile("", new DstvOptions());
            file.OpenFile(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(DstvPart)));

            Assert.True(file.Read());

            Assert.Equal("P1", Assert.Single(file.DstvCollection).StEntity.Piece);
        }

        // The writer must give numbers (it wrote the format pattern "0.0##" itself) and header lines that are
        // not "**" comments, so the part reads back the same.
        [Fact]
        public void DstvFile_WrittenPart_ReadsBackTheSame()
        {
            var dstv = new Dstv.Dstv();
            dstv.StEntity.Piece = "P7";
            dstv.StEntity.Qty = 3;
            dstv.StEntity.Code_prf = DstvProfil.PRF_B;
            dstv.StEntity.Length = 450.5;
            dstv.StEntity.Profil_height = 120;
            dstv.StEntity.Web_thick = 10;
            dstv.HoleCollection.Add(new BoEntity(dstv) { Niv = DstvNiv.WEB, X = 100, Ref = DstvRef.BOTTOM_EDGE, Y = 60, Typ = DstvHoleType.HOLE, D = 18 });
            dstv.AkCollection.Add(new AkEntity(dstv) { Niv = DstvNiv.WEB, Ref = DstvRef.BOTTOM_EDGE, Start = true });
            dstv.AkCollection.Add(new AkEntity(dstv) { Niv = DstvNiv.WEB, X = 450.5 });
            dstv.AkCollection.Add(new AkEntity(dstv) { Niv = DstvNiv.WEB, X = 450.5, Y = 120, R = 5 });
            dstv.AkCollection.Add(new AkEntity(dstv) { Niv = DstvNiv.WEB, Fin = true });
            string path = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + "_p7.nc1");

            new DstvFile(path, dstv).Write();
            var file = new DstvFile(path);
            Assert.True(file.Read());

            Dstv.Dstv back = Assert.Single(file.DstvCollection);
            Assert.Equal("P7", back.StEntity.Piece);
            Assert.Equal(3, back.StEntity.Qty);
            Assert.Equal(DstvProfil.PRF_B, back.StEntity.Code_prf);
            Assert.Equal(450.5, back.StEntity.Length, 3);
            Assert.Equal(120.0, back.StEntity.Profil_height, 3);
            Assert.Equal(10.0, back.StEntity.Web_thick, 3);
            var hole = Assert.Single(back.HoleCollection);
            Assert.Equal(100.0, hole.X, 3);
            Assert.Equal(60.0, hole.Y, 3);
            Assert.Equal(18.0, hole.D, 3);
            Assert.Equal(new[] { 0.0, 450.5, 450.5, 0.0 }, back.AkCollection.Select(a => a.X));
            Assert.Equal(new[] { 0.0, 0.0, 120.0, 0.0 }, back.AkCollection.Select(a => a.Y));
            Assert.Equal(5.0, back.AkCollection[2].R, 3);
        }

        [Fact]
        public void NcxFile_JobBarAndCut_BecomeAProjectAndAPartInCam3D()
        {
            string ncx = string.Join("\n", new[]
            {
                "[JOB]", "Number=J42;", "Project=Hall;",
                "[BAR=1]", "Quantity=3;", "ProfileNum=P7;", "Length=6000;",
                "[CUT=1]", "Quantity=3;", "PartLength=1500;", "CutName=C1;",
            });
            var file = new NcxFile(Write("job.ncx", ncx));

            Assert.True(file.Read(null));
            var cam3D = file.ConvertToCam3D(null);

            Assert.Equal("J42", cam3D.ProjectStructure.Projects.Single().Name);
            var part = cam3D.ProjectStructure.Parts.Single();
            Assert.Equal("C1", part.Name);
            Assert.Equal(3, part.PartItems.Count);
            Assert.Equal(1500.0, cam3D.ProfileItems.PartProfileItems.Single().Length, 3);
            Assert.Equal("P7", cam3D.BaseData.Profiles.Single().Name);
        }

        [Fact]
        public void StepUserDefinedAttributeParser_LinksValuesToTheirType()
        {
            string step = "ISO-10303-21;\nDATA;\n" +
                "#10=TYPE_DESCRIPTION('BEAM-1','user data');\n" +
                "#11=PROPERTY_DEFINITION('Phase','DESIGN',#10);\n" +
                "#12=PROPERTY_DEFINITION_REPRESENTATION(#11,#13);\n" +
                "#13=REPRESENTATION('',(#14),#99);\n" +
                "#14=DESCRIPTIVE_REPRESENTATION_ITEM('value','3');\n" +
                "ENDSEC;\nEND-ISO-10303-21;\n";

            var attribute = Assert.Single(StepUserDefinedAttributeParser.Parse(step));

            Assert.Equal("BEAM-1", attribute.Identifier);
            Assert.Equal("3", attribute.UserDefinedAttributes["Phase"]);
        }

        // GXF export of a viewport (as the viewer's "save as GXF"): the entities become JSON data under one structure.
        [Fact]
        public void GxfConverter_WritesViewportCurvesAsJson()
        {
            string path = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + "_view.gxf");
            using (var design = EyeshotHelper.Build3DEnvironment())
            {
                design.Entities.Add(new devDept.Eyeshot.Entities.Line(0, 0, 0, 100, 0, 0));
                design.Entities.Add(new devDept.Eyeshot.Entities.Circle(50, 20, 0, 10));

                new GxfConverter(design).ToFile(path);
            }

            JObject gxf = JObject.Parse(File.ReadAllText(path));
            var data = (JArray)gxf["Data"];
            Assert.Equal(2, data.Count);
            JToken line = data[0]["Curves"].Single();
            Assert.Equal("Line", (string)line["Type"]);
            Assert.Equal(100.0, (double)line["EndPoint"]["X"], 6);
            JToken circle = data[1]["Curves"].Single();
            Assert.Equal("Circle", (string)circle["Type"]);
            Assert.Equal(10.0, (double)circle["Radius"], 6);
            Assert.Equal(20.0, (double)circle["Center"]["Y"], 6);
            Assert.Equal(new[] { 0, 1 }, gxf["Structure"].Single()["DataIds"].Select(t => (int)t));
        }
    }
}
