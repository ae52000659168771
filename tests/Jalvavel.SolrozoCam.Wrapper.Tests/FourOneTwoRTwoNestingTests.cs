using System;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using Xunit;
using NestingStage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The nesting manager of a 4.1.2 R2 engine (102) as the PLM reaches it through 048's nesting front.
    /// </summary>
    public class FourOneTwoRTwoNestingTests
    {
        /// <summary>
        /// The nested parts of a job file on a 4.1.2 R2 engine: the records of the nested kind whose name starts with the
        /// job's name, not another job's nor the job's generated parts.
        /// </summary>
        [Fact]
        public void TheNestedPartsOfAJobOnAFourOneTwoRTwoEngineAreFoundByItsName()
        {
            EngineVersionTests.RegisterEngine("4.1.2.4000");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                Func<string, string, long> record = (kind, name) =>
                {
                    var entity = engine.EntityManager.CreateEntity(kind);
                    entity.SetFieldValue("name", name);
                    entity.Save();
                    return entity.Id;
                };
                long first = record("NESTED", "AGI7-1");
                long second = record("NESTED", "AGI7-2");
                record("NESTED", "AGI8-1");
                record("GENERATED", "AGI7-3");

                Assert.Equal(new[] { first, second }, new SolrozoCamNestingManager(new SolrozoCamContext(model)).FindNestingRefList("AGI7", NestingStage.Nesting));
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
