using Jalvavel.Processes.Plm.SynchPart;
using NormeLin.Plm.Enums;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class SynchPartMatchTests
    {
        private static readonly DbItem Project = new DbItem(1, "P1");
        private static readonly DbItem Ipe200 = new DbItem(10, "IPE200");
        private static readonly DbItem S355 = new DbItem(20, "S355");

        private static Part MakePart(int id, double length, string description, DbItem material) =>
            new Part(id, "A" + id, Project, Ipe200, material, length, 0d, description, null, null, null, null, Unite.Mm);

        [Fact]
        public void Match_FlagsTextDifferencesButRejectsOnlyDimensionOrMaterialChanges()
        {
            var processed = MakePart(1, 1000d, "old", S355);

            // Another description is flagged but the part still matches.
            var (status, isMatch) = processed.Match(MakePart(2, 1000.005d, "new", S355));
            Assert.True(isMatch);
            Assert.Equal(PartProcessedSyncMissmatchStatus.Description, status);

            // A length beyond the tolerance and another material both fail the match.
            (status, isMatch) = processed.Match(MakePart(3, 1001d, "old", new DbItem(21, "S235")));
            Assert.False(isMatch);
            Assert.Equal(PartProcessedSyncMissmatchStatus.Length | PartProcessedSyncMissmatchStatus.Material, status);

            // Without the material check, a material change alone is only flagged.
            (status, isMatch) = processed.Match(MakePart(4, 1000d, "old", new DbItem(21, "S235")), checkMaterial: false);
            Assert.True(isMatch);
            Assert.Equal(PartProcessedSyncMissmatchStatus.Material, status);
        }
    }
}
