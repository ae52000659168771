using System;
using System.Collections.Generic;
using System.IO;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using Directory = System.IO.Directory;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The context and the tube manager of a 4.1.0 R1 engine (067) as the PLM reaches them through 048's fronts.
    /// </summary>
    public class FourOneZeroContextTests
    {
        /// <summary>
        /// The users of a database asked for after another database was opened: the users of the database asked for come back,
        /// not those of the one opened first.
        /// </summary>
        [Fact]
        public void TheUsersOfTheDatabaseAskedForAreListed()
        {
            EngineVersionTests.RegisterEngine("4.1.0.2000");
            try
            {
                SolrozoCamManager.DetectVersion();
                string first = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                string second = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var repository = new Wpm.Implement.Manager.ModelsRepository();
                var anna = repository.GetModelContext(first).EntityManager.CreateEntity("_USER");
                anna.SetFieldValue("name", "ANNA");
                anna.Save();
                var bruno = repository.GetModelContext(second).EntityManager.CreateEntity("_USER");
                bruno.SetFieldValue("name", "BRUNO");
                bruno.Save();

                var context = new SolrozoCamContext(first);
                Assert.Equal(new[] { "ANNA" }, context.GetUserList(first).Values);
                Assert.Equal(new[] { "BRUNO" }, context.GetUserList(second).Values);
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// The global configuration of a model just opened, with its nesting parameters off: the check with fixing reports
        /// them, sets them, and the model then checks clean.
        /// </summary>
        [Fact]
        public void TheGlobalConfigurationCheckFixesAModelJustOpened()
        {
            EngineVersionTests.RegisterEngine("4.1.0.2000");
            try
            {
                SolrozoCamManager.DetectVersion();
                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var parameters = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model).ParameterSetManager;
                void Set(string set, string name, object value)
                {
                    var parameter = parameters.GetParameterValue(set, name);
                    parameter.SetValue(value);
                    parameter.Save(null);
                }
                Set("Nesting", "NumeroNesting", 2L);
                Set("Nesting", "TagliRulliera", false);
                Set("Nesting", "Visualizzazione", 2L);
                Set("Nesting", "NumeroTurretGantry", 2L);
                Set("Nesting", "StampaEtichette", false);
                Set("PublishGeneration", "PercentualeMinimaLavorato", 50d);

                var context = new SolrozoCamContext(model);
                Assert.True(context.CheckGlobalConfiguration(true));
                Assert.Equal(1L, parameters.GetParameterValue("Nesting", "NumeroNesting").GetValue());
                Assert.Equal(100d, parameters.GetParameterValue("PublishGeneration", "PercentualeMinimaLavorato").GetValue());
                Assert.False(context.CheckGlobalConfiguration(false));
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// A reference tube of the workshop's machine made machinable: the machinable tube is created on the machine's cut
        /// cell and the call answers true, so the PLM goes on with the job.
        /// </summary>
        [Fact]
        public void AReferenceTubeMadeMachinableAnswersTrue()
        {
            EngineVersionTests.RegisterEngine("4.1.0.2000");
            try
            {
                SolrozoCamManager.DetectVersion();
                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var machine = engine.EntityManager.CreateEntity("_CUT3D_MACHINE_TYPE");
                machine.SetFieldValue("name", "TUBE-1");
                machine.Save();
                var cell = engine.EntityManager.CreateEntity("_CUT3D_CELL");
                cell.SetFieldValue("name", "TUBE-1");
                cell.Save();
                var quality = engine.EntityManager.CreateEntity("_QUALITY");
                quality.SetFieldValue("NameKey", "S355");
                quality.Save();
                var material = engine.EntityManager.CreateEntity("_MATERIAL");
                material.SetFieldValue("Quality", quality.Id);
                material.SetFieldValue("Thickness", 4d);
                material.Save();
                var condition = engine.EntityManager.CreateEntity("_CUTTING_CONDITION");
                condition.SetFieldValue("_CUT3D_MACHINE_TYPE", machine.Id);
                condition.SetFieldValue("_MATERIAL", material.Id);
                condition.Save();
                var reference = engine.EntityManager.CreateEntity("_REFERENCE_TUBE");
                reference.SetFieldValue("name", "B12");
                reference.Save();

                var data = new MaterialData(new UnitConverter())
                {
                    WsName = "TUBE-1",
                    MaterialCode = "S355",
                    Thickness = 4,
                    NestParts = new List<NestPart> { new NestPart { PartId = 1, PartName = "B12", Guid = reference.Id.ToString() } }
                };

                Assert.True(new SolrozoCamTubeManager(new SolrozoCamContext(model)).CreateMachinableTubeList(data));
                var machinable = engine.EntityManager.GetEntityList("_MACHINABLE_TUBE");
                machinable.Fill(false);
                Assert.Equal(cell.Id, Convert.ToInt64(Assert.Single(machinable).GetFieldValue("_CUT_CELL")));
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
