using System.IO;
using NormeLin.Plm.Palletizing;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PalletizingJobTests
    {
        private static string JobFile(string xml)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            return path;
        }

        [Fact]
        public void LoadReadsThePalletNestingsOfTheJob()
        {
            string path = JobFile("<Job><Pallet><Id>P1</Id><Name>First</Name><iPalletId>7</iPalletId></Pallet><Pallet><Id>P2</Id></Pallet></Job>");
            var job = new JobResult(path);

            Assert.True(job.Load());
            Assert.Equal(2, job.JobPalletNestings.Count);
            Assert.Equal("P1", job.JobPalletNestings[0].Id);
            Assert.Equal("First", job.JobPalletNestings[0].Name);
            Assert.Equal("7", job.JobPalletNestings[0].PalletId);
            File.Delete(path);
        }

        [Fact]
        public void APalletWithoutIdFailsTheJob()
        {
            string path = JobFile("<Job><Pallet><Name>NoId</Name></Pallet></Job>");

            Assert.False(new JobResult(path).Load());
            File.Delete(path);
        }
    }
}
