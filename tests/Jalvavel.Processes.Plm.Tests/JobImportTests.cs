using Jalvavel.Processes.Plm.Import.Objects;
using ValvoNia.Cad.Cam3D.Lotting;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class JobImportTests
    {
        [Fact]
        public void SetWithCam3D_UppercasesAndCutsThePhaseNameButKeepsTheDescriptionsCase()
        {
            var import = new Job_Import("CPY", "JOB1");

            import.SetWithCam3D(new Job { Name = " phase-name-longer-than-15 ", Description = "Mixed Case text", Commentary = "note" });

            Assert.Equal("PHASE-NAME-LONG", import.FAS_NAM);
            Assert.Equal("Mixed Case text", import.JOB_DES);
            Assert.Equal("note", import.JOB_CMT);
        }
    }
}
