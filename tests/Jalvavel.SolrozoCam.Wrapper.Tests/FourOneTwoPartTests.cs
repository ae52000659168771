using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using Xunit;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The part manager of a 4.1.2 R1 engine (178) as the PLM reaches it through 048's part front.
    /// </summary>
    public class FourOneTwoPartTests
    {
        /// <summary>
        /// A part taken out of a 4.1.2 R1 engine at the to-produce step only: its part record goes, its cutting path (the
        /// machinable-part step) stays, and another part's records stay.
        /// </summary>
        [Fact]
        public void APartDeletedAtTheToProduceStepFromAFourOneTwoEngineKeepsItsCuttingPath()
        {
            EngineVersionTests.RegisterEngine("4.1.2.3600");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                Func<string, string, object, Wpm.Implement.Manager.IEntity> record = (type, field, value) =>
                {
                    var entity = engine.EntityManager.CreateEntity(type);
                    entity.SetFieldValue(field, value);
                    entity.Save();
                    return entity;
                };
                var records = new List<Wpm.Implement.Manager.IEntity>();
                foreach (string guid in new[] { "P-1", "P-2" })
                {
                    var part = record("_MACHINABLE_PART", "_GUID", guid);
                    part.SetFieldValue("_WS_MACHINABLE_PART", part.Id);
                    records.Add(record("_PART", "_GUID", guid));
                    records.Add(record("_CUTTING_PATH", "_WS_MACHINABLE_PART", part.Id));
                }

                Assert.True(new SolrozoCamPartManager(new SolrozoCamContext(model)).DeleteMachinablePart("P-1", PartStep.ToProduce));

                Func<Wpm.Implement.Manager.IEntity, bool> kept = entity =>
                {
                    var list = engine.EntityManager.GetEntityList(entity.EntityTypeKey, entity.Id);
                    list.Fill(false);
                    return list.Count == 1;
                };
                Assert.Equal(new[] { false, true, true, true }, records.Select(kept).ToArray());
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
