using System;
using System.Collections.Generic;
using System.IO;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.Toolings;
using Directory = System.IO.Directory;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The nesting, tube and drafter pieces of a 4.0.3 R1 engine (080).
    /// </summary>
    public class FourZeroThreeNestingTests
    {
        /// <summary>
        /// An offcut whose preview has Windows line ends, exported from a 4.0.3 R1 engine: the preview written to the offcuts
        /// folder keeps one line end per line, with the perimeter layer's guid set to the offcut's name.
        /// </summary>
        [Fact]
        public void AnOffcutPreviewWithWindowsLineEndsIsWrittenWithOneLineEndPerLine()
        {
            string baseFolder = Param.sBaseFolder;
            string folder = Path.Combine(Path.GetTempPath(), "plm" + Guid.NewGuid().ToString("N").Substring(0, 6));
            EngineVersionTests.RegisterEngine("4.0.3.1000");
            try
            {
                SolrozoCamManager.DetectVersion();
                Param.sBaseFolder = folder;
                string offcuts = Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetOffcutsPath();
                Directory.CreateDirectory(offcuts);

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var offcut = engine.EntityManager.CreateEntity(V403.R1.Drafter.SolrozoCamConstants.AZARTUBE_ARTITEM);
                offcut.SetFieldValue(V403.R1.Drafter.SolrozoCamConstants.FIELDNAME_PART_GUID, "O-1");
                offcut.SetFieldValue("name", "R-7");
                offcut.SetFieldValue("_PROCESSING", "OFF-7");
                offcut.SetFieldValue("_PRV_FILE", System.Text.Encoding.ASCII.GetBytes("TypeTole=1\r\nSolrozo_guid=X\r\nLayer=2"));
                offcut.Save();

                Assert.True(new SolrozoCamNestingManager(new SolrozoCamContext(model)).ExportOffcutDprAndPreviewFromGuid("O-1"));
                Assert.Equal("TypeTole=1\r\nSolrozo_guid=R-7\r\nLayer=2", File.ReadAllText(Path.Combine(offcuts, "OFF-7.cad")));
            }
            finally
            {
                Param.sBaseFolder = baseFolder;
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A tube position mirrored in Z and split over two part sets: both copies stay mirrored in Z.
        /// </summary>
        [Fact]
        public void ATubePositionSplitOverPartSetsKeepsItsZMirroring()
        {
            var position = new PnPosition { PartKey = "A", PartSetKey = "A", FlamesNb = 3, SymZ = true };
            var partSets = new List<PnNestResult> { new PnNestResult { PartKey = "1", Qty = 2 }, new PnNestResult { PartKey = "2", Qty = 1 } };

            var copies = new TubeManager().Copy(new List<PnPosition> { position }, partSets);

            Assert.Equal(2, copies.Count);
            Assert.All(copies, copy => Assert.True(copy.SymZ));
        }

        /// <summary>
        /// Two holes of one tool whose diameters differ by less than 0.001, drawn by a 4.0.3 R1 drafter: the second finds
        /// the first one's entry in a table keyed by the drafter's hole comparer.
        /// </summary>
        [Fact]
        public void AHoleWithinTheToleranceOfAnotherFindsItsEntry()
        {
            var holes = new Dictionary<PartHole, int>(new V403.R1.Drafter.SolrozoCamDrafter.HoleComparer())
            {
                { new PartHole { ToolCode = "D5", Diameter = 5.0, Depth = 10.0 }, 1 }
            };

            Assert.True(holes.ContainsKey(new PartHole { ToolCode = "D5", Diameter = 5.0009, Depth = 10.0 }));
        }

        private class TubeManager : V403.R1.Implementation.SolrozoCamTubeManager
        {
            public List<PnPosition> Copy(List<PnPosition> positions, List<PnNestResult> partSets) => CopyPositions(positions, partSets);
        }
    }
}
