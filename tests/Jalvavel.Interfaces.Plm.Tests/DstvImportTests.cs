using System;
using System.IO;
using Jalvavel.Processes.Api.Link;
using ValvoNia.Cad.Dstv;
using Xunit;
using DstvImportOptions = Jalvavel.Interfaces.Plm.Dstv.Import.ImportOptions;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The DSTV import itself is not in the build yet (its import screen FormImportNomenclature and 141's drilling editor are
    // missing): what it runs first for each .nc1 file is read here, the link's options as the PLM stores them
    // (LinkDllLoader.Serialize/Deserialize), then DstvFile.Read with their DstvOptions, whose ST header gives the part's names.
    public class DstvImportTests
    {
        [Fact]
        public void A_part_read_with_the_stored_options_gives_its_header()
        {
            DstvImportOptions options = LinkDllLoader.Deserialize(LinkDllLoader.Serialize(new DstvImportOptions()), typeof(DstvImportOptions)) as DstvImportOptions;
            Assert.NotNull(options.DstvOptions);

            string path = Path.Combine(Path.GetTempPath(), "dstv_" + Guid.NewGuid().ToString("N") + ".nc1");
            File.WriteAllText(path,
                "ST\n** test part\nORDER7\nDRAWING7\n1\nP7\nS355\n3\nHEA200\nI\n" +
                "2500.00\n190.00\n200.00\n10.00\n6.50\n18.00\n42.30\n1.136\n0.000\n0.000\n0.000\n0.000\n\n\n\n\n" +
                "BO\n  v  200.00u  60.00  18.00\n" +
                "EN\n");
            try
            {
                DstvFile dstvFile = new DstvFile(path, options.DstvOptions);
                Assert.True(dstvFile.Read());
                dstvFile.CloseFile();

                ValvoNia.Cad.Dstv.Dstv part = Assert.Single(dstvFile.DstvCollection);
                Assert.Equal("ORDER7", part.StEntity.Affaire);
                Assert.Equal("DRAWING7", part.StEntity.Plan);
                Assert.Equal("P7", part.StEntity.Piece);
                Assert.Equal(3, part.StEntity.Qty);
                Assert.Equal(2500.0, part.StEntity.Length, 3);
                Assert.Single(part.HoleCollection);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
