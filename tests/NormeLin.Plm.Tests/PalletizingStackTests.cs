using System.IO;
using NormeLin.Plm.Palletizing;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PalletizingStackTests
    {
        private static string JobFile(string xml)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            return path;
        }

        [Fact]
        public void TheStackCollectsThePartsListedUnderItsElements()
        {
            string path = JobFile("<Job><Pallet><Id>P1</Id><Stack><Id>S1</Id><Elements><Part><Id>G1|3</Id></Part><Part><Id>G1|4</Id></Part></Elements></Stack></Pallet></Job>");
            var job = new JobResult(path);

            Assert.True(job.Load());
            var parts = job.JobPalletNestings[0].JobNestedStacks[0].JobNestedParts;
            Assert.NotNull(parts);
            Assert.Equal(2, parts.Count);
            Assert.Equal("3", parts[0].PartKeyPosition);
            Assert.Equal("4", parts[1].PartKeyPosition);
            File.Delete(path);
        }

        [Fact]
        public void StacksPlacedDirectlyInAPallet_EndWithThatPallet()
        {
            string path = JobFile("<Job><Pallet><Id>P1</Id><Stack><Id>S1</Id></Stack></Pallet><Pallet><Id>P2</Id><Stack><Id>S2</Id></Stack></Pallet></Job>");
            var job = new JobResult(path);

            Assert.True(job.Load());
            Assert.Equal(2, job.JobPalletNestings.Count);
            Assert.Equal("P1", job.JobPalletNestings[0].Id);
            Assert.Single(job.JobPalletNestings[0].JobNestedStacks);
            Assert.Equal("P2", job.JobPalletNestings[1].Id);
            Assert.Equal("S2", job.JobPalletNestings[1].JobNestedStacks[0].Id);
            File.Delete(path);
        }
    }
}
