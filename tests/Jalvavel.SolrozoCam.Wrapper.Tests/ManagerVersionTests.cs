using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Implementation;
using ValvoNia.Base;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The managers of the later versions as the PLM reaches them through 048's fronts, each loaded for the installed engine's
    /// version: the stock managers of 4.1.0 (067), 4.1.1 (040), 4.1.2 R1 (178) and 4.1.2 R2 (102), and the resource editors of 4.1.2 R2 (102) and 4.1.1 (040).
    /// </summary>
    public class ManagerVersionTests
    {
        /// <summary>
        /// The PLM on a 4.1.0 engine (067): the sheet is recorded on the engine's material of the plate's grade and thickness,
        /// with its stock quantity beside it; a change of the plate is written on the sheet the stock holds.
        /// </summary>
        [Fact]
        public void ASheetHandedToAFourOneZeroEngineIsRecordedWithItsQuantity()
        {
            EngineVersionTests.RegisterEngine("4.1.0.2000");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var quality = engine.EntityManager.CreateEntity("_QUALITY");
                quality.SetFieldValue("NameKey", "S275");
                quality.Save();
                var material = engine.EntityManager.CreateEntity("_MATERIAL");
                material.SetFieldValue("Quality", quality.Id);
                material.SetFieldValue("Thickness", 12.0);
                material.Save();

                var stock = new SolrozoCamStockManager(new SolrozoCamContext(model));
                var plate = new StockPlate { Id = 81, MaterialCode = "S275", Thickness = 12, Length = 3000, Width = 1500, Quantity = 4, UsedQuantity = 1, StockType = ValvoNia.Base.Enums.StockType.Plate };
                Assert.True(stock.SetStockPlates(new List<StockPlate> { plate }, "AGI-4", false));

                var sheets = engine.EntityManager.GetEntityList("_SHEET", "_EXTERNAL_ID", Wpm.Schema.Kernel.ConditionOperator.Equal, "81");
                sheets.Fill(false);
                var sheet = sheets.Single();
                Assert.Equal("AGI-4", sheet.GetFieldValueAsString("_STOCK"));
                Assert.Equal(material.Id, sheet.GetFieldValueAsLong("_MATERIAL"));
                var quantities = engine.EntityManager.GetEntityList("_BARTUBE", "_SHEET", Wpm.Schema.Kernel.ConditionOperator.Equal, sheet.Id);
                quantities.Fill(false);
                Assert.Equal(4, quantities.Single().GetFieldValueAsInt("_SHEET_QUANTITY"));

                // A change of the plate (its order) is written on the stock's sheet.
                plate.Commande = "PO-7";
                Assert.True(stock.ChangeStockPlates(plate, "AGI-4"));
                Assert.Equal("PO-7", sheet.GetFieldValueAsString("SHEET_COMMANDE"));
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// The PLM on a 4.1.1 engine (040): the sheet is recorded in its stock on the engine's material of the plate's grade and
        /// thickness, with its quantity record beside it; a change of the plate is written on the sheet the stock holds.
        /// </summary>
        [Fact]
        public void ASheetHandedToAFourOneOneEngineIsRecordedWithItsQuantity()
        {
            EngineVersionTests.RegisterEngine("4.1.1.2500");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var quality = engine.EntityManager.CreateEntity("_QUALITY");
                quality.SetFieldValue("_NAME", "S275");
                quality.Save();
                var material = engine.EntityManager.CreateEntity("_MATERIAL");
                material.SetFieldValue("_MATERIAL\\_THICKNESS", quality.Id);
                material.SetFieldValue("_THICKNESS", 12.0);
                material.Save();

                var stock = new SolrozoCamStockManager(new SolrozoCamContext(model));
                var plate = new StockPlate { Id = 71, MaterialCode = "S275", Thickness = 12, Length = 3000, Width = 1500, Quantity = 4, UsedQuantity = 1, StockType = ValvoNia.Base.Enums.StockType.Plate };
                Assert.True(stock.SetStockPlates(new List<StockPlate> { plate }, "AGI-3", false));

                var sheets = engine.EntityManager.GetEntityList("_SHEET", "_EXTERNAL_ID", Wpm.Schema.Kernel.ConditionOperator.Equal, "71");
                sheets.Fill(false);
                var sheet = sheets.Single();
                Assert.Equal("AGI-3", sheet.GetFieldValueAsString("_STOCK"));
                Assert.Equal(material.Id, sheet.GetFieldValueAsLong("_MATERIAL"));
                var quantities = engine.EntityManager.GetEntityList("_BARTUBE", "_SHEET", Wpm.Schema.Kernel.ConditionOperator.Equal, sheet.Id);
                quantities.Fill(false);
                Assert.Equal(4, quantities.Single().GetFieldValueAsInt("_SHEET_QUANTITY"));

                plate.Length = 2500;
                Assert.True(stock.ChangeStockPlates(plate, "AGI-3"));
                Assert.Equal(2500.0, sheet.GetFieldValueAsDouble("SHEET_LENGTH"));
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// The PLM on a 4.1.2 R1 engine (178): the sheet is recorded in the stock of its list, on the engine's material, with
        /// its delivery condition (quantity, used quantity); a change of the plate is written on that stock record.
        /// </summary>
        [Fact]
        public void ASheetHandedToAFourOneTwoROneEngineIsRecordedWithItsDeliveryCondition()
        {
            EngineVersionTests.RegisterEngine("4.1.2.3600");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var quality = engine.EntityManager.CreateEntity("_QUALITY_SET");
                quality.SetFieldValue("_NAME", "S355");
                quality.Save();
                var material = engine.EntityManager.CreateEntity("_MATERIAL_SET");
                material.SetFieldValue("_MATERIAL", quality.Id);
                material.SetFieldValue("_THICKNESS", 15.0);
                material.Save();

                var stock = new SolrozoCamStockManager(new SolrozoCamContext(model));
                var plate = new StockPlate { Id = 91, MaterialCode = "S355", Thickness = 15, Length = 6000, Width = 2000, Quantity = 2, UsedQuantity = 1, StockType = ValvoNia.Base.Enums.StockType.Plate };
                Assert.True(stock.SetStockPlates(new List<StockPlate> { plate }, "AGI-5", false));

                var records = engine.EntityManager.GetEntityList("_STOCK", "_EXTERNAL_ID", Wpm.Schema.Kernel.ConditionOperator.Equal, "91");
                records.Fill(false);
                var record = records.Single();
                Assert.Equal("AGI-5", record.GetFieldValueAsString("_STOCK"));
                Assert.Equal(material.Id, record.GetFieldValueAsLong("_MATERIAL"));
                Assert.Equal(6000.0, record.GetFieldValueAsDouble("_LENGTH"));
                var conditions = engine.EntityManager.GetEntityList("DELIVERYCONDITION", "DELIVERYCONDITION_CODE", Wpm.Schema.Kernel.ConditionOperator.Equal, record.Id);
                conditions.Fill(false);
                Assert.Equal(2, conditions.Single().GetFieldValueAsInt("DELIVERYCONDITION_QUANTITY"));

                plate.Length = 5500;
                Assert.True(stock.ChangeStockPlates(plate, "AGI-5"));
                Assert.Equal(5500.0, record.GetFieldValueAsDouble("_LENGTH"));
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// The PLM on a 4.1.2 R2 engine (102): the sheet is recorded for the stock list on the engine's grade thickness, with
        /// its quantity record; a change of the plate is written on the sheet the list holds.
        /// </summary>
        [Fact]
        public void ASheetHandedToAFourOneTwoRTwoEngineIsRecordedWithItsQuantity()
        {
            EngineVersionTests.RegisterEngine("4.1.2.4000");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var quality = engine.EntityManager.CreateEntity("SP_MATERIAL_QUALITY");
                quality.SetFieldValue("SP_NAME", "S235");
                quality.Save();
                var thickness = engine.EntityManager.CreateEntity("SP_THICKNESS");
                thickness.SetFieldValue("SP_MATERIAL_QUALITY", quality.Id);
                thickness.SetFieldValue("SP_THICKNESS", 20.0);
                thickness.Save();

                var stock = new SolrozoCamStockManager(new SolrozoCamContext(model));
                var plate = new StockPlate { Id = 101, MaterialCode = "S235", Thickness = 20, Length = 4000, Width = 2000, Quantity = 3, StockType = ValvoNia.Base.Enums.StockType.Plate };
                Assert.True(stock.SetStockPlates(new List<StockPlate> { plate }, "AGI-6", false));

                var sheets = engine.EntityManager.GetEntityList("_SHEET", "_EXTERNAL_ID", Wpm.Schema.Kernel.ConditionOperator.Equal, "101");
                sheets.Fill(false);
                var sheet = sheets.Single();
                Assert.Equal(thickness.Id, sheet.GetFieldValueAsLong("_MATERIAL"));
                Assert.Equal(4000.0, sheet.GetFieldValueAsDouble("_LENGTH"));
                var quantities = engine.EntityManager.GetEntityList("_BARTUBE", "_SHEET", Wpm.Schema.Kernel.ConditionOperator.Equal, sheet.Id);
                quantities.Fill(false);
                Assert.Equal(3, quantities.Single().GetFieldValueAsInt("_SHEET_QUANTITY"));

                plate.Length = 3500;
                Assert.True(stock.ChangeStockPlates(plate, "AGI-6"));
                Assert.Equal(3500.0, sheet.GetFieldValueAsDouble("_LENGTH"));
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// The resource editor of a 4.1.2 R2 (102) and a 4.1.1 (040) engine: its configuration check sets the machine's two
        /// parameters that the wrapper wants (a flag and a number, each version its own) and saves the resource; they are read back.
        /// </summary>
        [Theory]
        [InlineData("4.1.2.4000", "rscSIDE_ACTIVE_SL_ENABLE", "rscSL_CLEARANCE_ORDER_INDEX")]
        [InlineData("4.1.1.2500", "Techno_ActivationDeclinaisonLaser", "Techno_MinToolWidthPic")]
        public void AMachineIsConfiguredThroughTheResourceEditor(string installed, string flag, string number)
        {
            EngineVersionTests.RegisterEngine(installed);
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var machineEntity = engine.EntityManager.CreateEntity("_CUT_MACHINE_TYPE");
                machineEntity.SetFieldValue("name", "PLASMA-2");
                machineEntity.Save();
                var resourceModel = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(engine, machineEntity.Id).GetCutMachineResource(false).MachineResourceModel;
                string error = null;
                resourceModel.SimpleParameterList.AddBoolCustomizeSimpleParameter(flag, false, resourceModel.FunctionnalityList.TryGetValue("Unknown"), ref error);
                resourceModel.SimpleParameterList.AddLongCustomizeSimpleParameter(number, 0L, resourceModel.FunctionnalityList.TryGetValue("Unknown"), ref error);

                var rsc = new SolrozoCamRscEditor(new SolrozoCamContext(model), new Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine(machineEntity.Id, "PLASMA-2"));
                Assert.True(rsc.CheckMachineConfiguration(true));
                Assert.Equal(true, rsc.GetParameter(flag));
                Assert.Equal(1L, rsc.GetParameter(number));
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// A part taken out of a 4.1.3 engine (042) through 048's part front: its machinable part goes with what the engine holds
        /// of it (its nested part, its cutting path, its exported part); another part's records stay.
        /// </summary>
        [Fact]
        public void APartDeletedFromAFourOneThreeEngineTakesItsNestedAndExportedRecordsWithIt()
        {
            EngineVersionTests.RegisterEngine("4.1.3.1300");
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
                    records.Add(part);
                    records.Add(record("/WorkspaceSolrozoCam/NestedPart", "_WS_MACHINABLE_PART", part.Id));
                    records.Add(record("_CUTTING_PATH", "_WS_MACHINABLE_PART", part.Id));
                    records.Add(record("/WorkspaceSolrozoCam/ExportedPart", "_WS_MACHINABLE_PART", part.Id));
                }

                Assert.True(new SolrozoCamPartManager(new SolrozoCamContext(model)).DeleteMachinablePart("P-1"));

                Func<Wpm.Implement.Manager.IEntity, bool> kept = entity =>
                {
                    var list = engine.EntityManager.GetEntityList(entity.EntityTypeKey, entity.Id);
                    list.Fill(false);
                    return list.Count == 1;
                };
                Assert.Equal(new[] { false, false, false, false, true, true, true, true }, records.Select(kept).ToArray());
            }
            finally
            {
                WrapperJobTests.RegisterEngine();
                SolrozoCamManager.DetectVersion();
                Variables.SetEntryAssembly(null);
            }
        }

        /// <summary>
        /// A custom field built with its key, name and settings and handed to a 4.1.0 engine (067) through 048's stock front:
        /// the engine's stock type gets the field under that key and name.
        /// </summary>
        [Fact]
        public void ACustomFieldHandedToAFourOneZeroEngineIsCreatedUnderItsKeyAndName()
        {
            EngineVersionTests.RegisterEngine("4.1.0.2000");
            try
            {
                SolrozoCamManager.DetectVersion();

                string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
                var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
                var context = new SolrozoCamContext(model);

                var field = new SolrozoCamCustomField("SHEET_ORIGIN", "Origin", Enums.SolrozoCam.FieldDescriptionType.String,
                    Enums.SolrozoCam.FieldDescriptionEditableType.AllSection, Enums.SolrozoCam.FieldDescriptionVisibilityType.Visible);
                Assert.True(new SolrozoCamStockManager(context).CreateCustomFields(context.Context, "_STOCK", new List<Interface.ISolrozoCamCustomField> { field }, true));

                var fields = new global::Solrozo.BaseUI.DescriptionEditor.EntityTypeFactory(engine, global::Solrozo.BaseUI.DescriptionEditor.TypeFactory.ModificationEnum.modify, null, null, "_STOCK", null).EntityTypeAttributList;
                Assert.Equal("SHEET_ORIGIN", fields.Single().Key);
                Assert.Equal("Origin", fields.Single().Name);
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
