using System;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using Xunit;
using NestingStage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The nesting manager of a 4.1.3 R1 engine (042) as the PLM reaches it through 048's nesting front.
    /// </summary>
    public class FourOneThreeNestingTests
    {
        /// <summary>
        /// The cut nestings of a job file asked for on a 4.1.3 R1 engine, which keeps no list of them: the answer is an
        /// empty list.
        /// </summary>
        [Fact]
        public void TheCutNestingsOfAJobOnAFourOneThreeEngineAreAnEmptyList()
        {
            EngineVersionTests.RegisterEngine("4.1.3.1300");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);

                Assert.Empty(new SolrozoCamNestingManager(new SolrozoCamContext(model)).FindNestingRefList("AGI7", NestingStage.Cut));
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }
    }
}
