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
    /// The part manager of a 4.0.3 R1 engine (080) as the PLM reaches it through 048's part front.
    /// </summary>
    public class FourZeroThreeTests
    {
        /// <summary>
        /// Parts taken out of production on a 4.0.3 R1 engine: for the part on this manager's machine, its remnant part and
        /// its cut record go and its cutting object stays; the same part on another machine keeps all its records.
        /// </summary>
        [Fact]
        public void APartTakenOutOfProductionOnAFourZeroThreeEngineLosesOnlyItsNestRecordsOnThisMachine()
        {
            EngineVersionTests.RegisterEngine("4.0.3.1000");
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
                var machine = record("_CUT_MACHINE_TYPE", "_NAME", "LASER");
                var other = record("_CUT_MACHINE_TYPE", "_NAME", "PLASMA");
                var records = new List<Wpm.Implement.Manager.IEntity>();
                foreach (var cutMachine in new[] { machine, other })
                {
                    var part = record("MACHINABLE_PART", "NAME", "P-1");
                    part.SetFieldValue("CUT_MACHINE_TYPE", cutMachine);
                    part.Save();
                    records.Add(record("REMNANT_PART", "_CUTTING_OBJECT", part.Id));
                    records.Add(record("SOLROZO_PCE", "_CUTTING_OBJECT", part.Id));
                }
                var cuttingObject = record("_CUTTING_OBJECT", "NAME", "P-1");

                var manager = new SolrozoCamPartManager(new SolrozoCamContext(model), new SolrozoCamCuttingMachine(machine.Id, "LASER"));
                Assert.True(manager.PartRemoveListFromProduction(new List<NestPart> { new NestPart { Guid = "P-1" } }));

                Func<Wpm.Implement.Manager.IEntity, bool> kept = entity =>
                {
                    var list = engine.EntityManager.GetEntityList(entity.EntityTypeKey, entity.Id);
                    list.Fill(false);
                    return list.Count == 1;
                };
                Assert.Equal(new[] { false, false, true, true }, records.Select(kept).ToArray());
                Assert.True(kept(cuttingObject));
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// An offcut with no preview on a 4.0.3 R1 engine: nothing is exported and its record is deleted.
        /// </summary>
        [Fact]
        public void AnOffcutWithNoPreviewOnAFourZeroThreeEngineIsDeletedAndNotExported()
        {
            EngineVersionTests.RegisterEngine("4.0.3.1000");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var offcut = engine.EntityManager.CreateEntity(V403.R1.Drafter.SolrozoCamConstants.AZARTUBE_ARTITEM);
                offcut.SetFieldValue(V403.R1.Drafter.SolrozoCamConstants.FIELDNAME_PART_GUID, "O-1");
                offcut.Save();

                Assert.False(new SolrozoCamNestingManager(new SolrozoCamContext(model)).ExportOffcutDprAndPreviewFromGuid("O-1"));
                var list = engine.EntityManager.GetEntityList(offcut.EntityTypeKey, offcut.Id);
                list.Fill(false);
                Assert.Equal(0, list.Count);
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
