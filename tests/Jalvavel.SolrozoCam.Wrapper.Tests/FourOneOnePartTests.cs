using System;
using System.Collections.Generic;
using Actcut.ActcutModelManager;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The part manager of a 4.1.1 engine (040) as the PLM reaches it through 048's part front.
    /// </summary>
    public class FourOneOnePartTests
    {
        /// <summary>
        /// A part sent to production on a 4.1.1 engine: its machinable part is made under its to-produce reference, named by
        /// its guid, with its quantity and its descriptive fields, and the machine's machined part takes its gaps.
        /// </summary>
        [Fact]
        public void APartSentToProductionOnAFourOneOneEngineGetsItsMachinablePart()
        {
            EngineVersionTests.RegisterEngine("4.1.1.3200");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var reference = engine.EntityManager.CreateEntity("_TO_PRODUCE_REFERENCE");
                reference.SetFieldValue("_GUID", "P-1");
                reference.Save();
                // The machined part the laser (cut machine 5) already has for P-1, with no gaps and no rotation yet.
                var machined = engine.EntityManager.CreateEntity("MACHINED_PART");
                machined.SetFieldValue("_CUT_MACHINE_TYPE", 5);
                machined.SetFieldValue("name", "P-1");
                foreach (string gap in new[] { ComponentCommon._FLD_NESTING_GAP_DOWN, ComponentCommon._FLD_NESTING_GAP_TOP, ComponentCommon._FLD_NESTING_GAP_LEFT, ComponentCommon._FLD_NESTING_GAP_RIGHT })
                    machined.SetFieldValue(gap, 0d);
                machined.SetFieldValue(ComponentCommon._FLD_SHAPE_GAP_USE_RECTANGULAR_SHAPE, false);
                machined.SetFieldValue(ComponentCommon._FLD_MACHINABLE_PART_AUTHORIZE_ROTATION, 0L);
                machined.SetFieldValue(ComponentCommon._FLD_EXPORTED_PART_ALLOW_SYM, false);
                machined.Save();

                var parts = new SolrozoCamPartManager(new SolrozoCamContext(model), new SolrozoCamCuttingMachine(5, "LASER"));
                var part = new NestPart { Guid = "P-1", PartName = "B12", Quantity = 3, NestdetId = 7, GapLeft = 5 };
                List<long> made = parts.PartSendToProduction(new List<NestPart> { part }, "plm", false, false);

                var machinable = Assert.Single(made);
                var record = engine.EntityManager.GetEntity(machinable, "_MACHINABLE_PART");
                Assert.Equal(reference.Id, Convert.ToInt64(record.GetFieldValue("MACHINABLE_GUID")));
                Assert.Equal(new object[] { "P-1", 3, "B12", 7 },
                    new object[] { record.GetFieldValueAsString("_NAME"), record.GetFieldValueAsInt("_QUANTITY"), record.GetFieldValueAsString("PART_NAME"), record.GetFieldValueAsInt("NESTDET_ID") });
                // The machined part takes the part's gap and is marked gapped.
                Assert.Equal(5d, machined.GetFieldValue(ComponentCommon._FLD_NESTING_GAP_LEFT));
                Assert.Equal(true, machined.GetFieldValue(ComponentCommon._FLD_SHAPE_GAP_USE_RECTANGULAR_SHAPE));
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// A part sent to production a second time with the same gap on a 4.1.1 engine: the machined part keeps its gap and
        /// stays marked gapped.
        /// </summary>
        [Fact]
        public void APartSentAgainWithTheSameGapOnAFourOneOneEngineStaysGapped()
        {
            EngineVersionTests.RegisterEngine("4.1.1.3200");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var reference = engine.EntityManager.CreateEntity("_TO_PRODUCE_REFERENCE");
                reference.SetFieldValue("_GUID", "P-1");
                reference.Save();
                var machined = engine.EntityManager.CreateEntity("MACHINED_PART");
                machined.SetFieldValue("_CUT_MACHINE_TYPE", 5);
                machined.SetFieldValue("name", "P-1");
                foreach (string gap in new[] { ComponentCommon._FLD_NESTING_GAP_DOWN, ComponentCommon._FLD_NESTING_GAP_TOP, ComponentCommon._FLD_NESTING_GAP_LEFT, ComponentCommon._FLD_NESTING_GAP_RIGHT })
                    machined.SetFieldValue(gap, 0d);
                machined.SetFieldValue(ComponentCommon._FLD_SHAPE_GAP_USE_RECTANGULAR_SHAPE, false);
                machined.SetFieldValue(ComponentCommon._FLD_MACHINABLE_PART_AUTHORIZE_ROTATION, 0L);
                machined.SetFieldValue(ComponentCommon._FLD_EXPORTED_PART_ALLOW_SYM, false);
                machined.Save();

                var parts = new SolrozoCamPartManager(new SolrozoCamContext(model), new SolrozoCamCuttingMachine(5, "LASER"));
                var part = new NestPart { Guid = "P-1", PartName = "B12", Quantity = 3, NestdetId = 7, GapLeft = 5 };
                parts.PartSendToProduction(new List<NestPart> { part }, "plm", false, false);
                parts.PartSendToProduction(new List<NestPart> { part }, "plm", false, false);

                Assert.Equal(5d, machined.GetFieldValue(ComponentCommon._FLD_NESTING_GAP_LEFT));
                Assert.Equal(true, machined.GetFieldValue(ComponentCommon._FLD_SHAPE_GAP_USE_RECTANGULAR_SHAPE));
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
