using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Dstv.Entity;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    // DSTV NC files read and written by DstvFile, entity by entity.
    public class DstvFileTests
    {
        private static Dstv.Dstv WriteAndReadBack(Dstv.Dstv dstv)
        {
            string path = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + "_part.nc1");
            new DstvFile(path, dstv).Write();
            var file = new DstvFile(path);
            Assert.True(file.Read());
            return Assert.Single(file.DstvCollection);
        }

        // A file that ends without "EN" still keeps the lines of its last block.
        [Fact]
        public void Read_LastBlockWithoutEN_IsKept()
        {
            string nc = "ST\n  ORDER1\n  DRAWING1\n  1\n  P1\nAK\n  v    0.00u   0.00  0.00\n  v 1000.00u   0.00  0.00\n";
            var file = new DstvFile("", new DstvOptions());
            file.OpenFile(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(nc)));

            Assert.True(file.Read());

            Assert.Equal(new[] { 0.0, 1000.0 }, Assert.Single(file.DstvCollection).AkCollection.Select(a => a.X));
        }

        // DSTV numbers take a decimal point whatever the machine's culture.
        [Fact]
        public void WriteAndRead_UnderACommaCulture_KeepTheNumbers()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var dstv = new Dstv.Dstv();
                dstv.StEntity.Code_prf = DstvProfil.PRF_B;
                dstv.StEntity.Length = 450.5;
                dstv.StEntity.Profil_height = 120.5;
                dstv.HoleCollection.Add(new BoEntity(dstv) { Niv = DstvNiv.WEB, X = 100.5, Ref = DstvRef.BOTTOM_EDGE, Y = 60.5, Typ = DstvHoleType.HOLE, D = 18 });
                dstv.AkCollection.Add(new AkEntity(dstv) { Niv = DstvNiv.WEB, Ref = DstvRef.BOTTOM_EDGE, Start = true });
                dstv.AkCollection.Add(new AkEntity(dstv) { Niv = DstvNiv.WEB, X = 450.5, Y = 120.5, Fin = true });

                Dstv.Dstv back = WriteAndReadBack(dstv);

                Assert.Equal(450.5, back.StEntity.Length, 3);
                Assert.Equal(120.5, back.StEntity.Profil_height, 3);
                Assert.Equal(100.5, Assert.Single(back.HoleCollection).X, 3);
                Assert.Equal(450.5, back.AkCollection[1].X, 3);
                Assert.Equal(120.5, back.AkCollection[1].Y, 3);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        // A scribing point keeps its face and reference, a text marking its face and text.
        [Fact]
        public void WriteAndRead_ScribingAndMarking_KeepTheirLettersAndText()
        {
            var dstv = new Dstv.Dstv();
            dstv.StEntity.Code_prf = DstvProfil.PRF_B;
            dstv.KoCollection.Add(new KoEntity(dstv, DstvKoType.KO) { Niv = DstvNiv.WEB, Ref = DstvRef.BOTTOM_EDGE, X = 10, Y = 20, Start = true, Fin = true });
            dstv.MarkCollection.Add(new SiEntity(dstv) { Niv = DstvNiv.WEB, Ref = DstvRef.BOTTOM_EDGE, X = 30, Y = 40, H = 10, Typ = 'r', Lib = "A1" });

            Dstv.Dstv back = WriteAndReadBack(dstv);

            KoEntity ko = Assert.Single(back.KoCollection);
            Assert.Equal(DstvNiv.WEB, ko.Niv);
            Assert.Equal(DstvRef.BOTTOM_EDGE, ko.Ref);
            SiEntity mark = Assert.Single(back.MarkCollection);
            Assert.Equal(DstvNiv.WEB, mark.Niv);
            Assert.Equal(30.0, mark.X, 3);
            Assert.Equal("A1", mark.Lib);
        }
    }
}
