using System;
using System.IO;
using Jalvavel.Fnc.Entity;
using Xunit;

namespace Jalvavel.Fnc.Tests
{
    public class FncFileTests
    {
        // A bar program as the Minosse simulation hands it over (MinosseProgram writes it with WriteTo): its records in
        // the order materials, profiles, parts, bars. A material or profile line is written in the program's culture,
        // which is read through the hidden language names, so here only parts and bars get written.
        [Fact]
        public void A_file_written_holds_its_parts_then_its_bars_and_reads_back_as_written()
        {
            var fnc = new CFnc();
            fnc.Parts.Add(new PartEntity());
            var bar = new BarEntity();
            bar.Head.Name = "B1";
            bar.Head.Material = "S355JR";
            bar.Head.Profile = "HEA200";
            bar.Head.Length = 6000;
            fnc.Bars.Add(bar);

            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".fnc");
            try
            {
                fnc.WriteTo(path);
                string[] lines = File.ReadAllLines(path);

                Assert.Equal(fnc.FileContent, File.ReadAllText(path));
                // The part (no origin, so no head), then the bar: its name first, its profile after its material.
                Assert.Equal(new[] { "*", "$$$$", "PR B1", "LM S355JR" }, new[] { lines[0], lines[1], lines[2], lines[3] });
                Assert.Contains("PR HEA200", lines);
                Assert.Contains("LU 6000", lines);

                fnc.Materials.Add(new MatEntity { M = "S355JR", WS = 7.85 });
                Assert.Throws<TypeInitializationException>(() => fnc.WriteTo(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
