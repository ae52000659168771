using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The part manager of a 4.1.2 R2 engine (102) as the PLM reaches it through 048's part front.
    /// </summary>
    public class FourOneTwoRTwoPartTests
    {
        /// <summary>
        /// A part taken out of production on a 4.1.2 R2 engine: the stacks and produced items of its machinable part on
        /// this machine go; its chamfers, its mapping items and the same part on another machine stay.
        /// </summary>
        [Fact]
        public void APartTakenOutOfProductionOnAFourOneTwoRTwoEngineLosesOnlyItsStacks()
        {
            EngineVersionTests.RegisterEngine("4.1.2.4000");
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
                var laser = record("WS_CONTAINER", "name", "LASER");
                var other = record("WS_CONTAINER", "name", "PLASMA");
                var records = new List<Wpm.Implement.Manager.IEntity>();
                foreach (var machine in new[] { laser, other })
                {
                    var part = record("SP_MACHINABLE_PARTS", "SPMFW_MACHINABLE_PART", "P-1");
                    part.SetFieldValue("SPMFW_WS_CONTENER_REF", machine.Id);
                    part.SetFieldValue("SPMFW_TO_PRODUCE_REF", "R-1");
                    records.Add(record("SP_APRODUCE_STACKS", "SPMFW_TO_PRODUCE_REF", part.Id));
                    records.Add(record("SP_APRODUCE", "SPMFW_TO_PRODUCE_REF", part.Id));
                }
                records.Add(record("SP_CHAMFERS2", "SPMFW_MACHINABLE_PART", "P-1"));
                records.Add(record("SP_MAPPING_ITEMS", "SPMFW_TO_PRODUCE_REF", "R-1"));

                var parts = new SolrozoCamPartManager(new SolrozoCamContext(model), new SolrozoCamCuttingMachine(laser.Id, "LASER"));
                Assert.True(parts.PartRemoveListFromProduction(new List<NestPart> { new NestPart { Guid = "P-1" } }));

                Func<Wpm.Implement.Manager.IEntity, bool> kept = entity =>
                {
                    var list = engine.EntityManager.GetEntityList(entity.EntityTypeKey, entity.Id);
                    list.Fill(false);
                    return list.Count == 1;
                };
                Assert.Equal(new[] { false, false, true, true, true, true }, records.Select(kept).ToArray());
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
