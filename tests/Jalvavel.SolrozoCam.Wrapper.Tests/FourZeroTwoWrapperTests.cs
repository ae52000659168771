using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation;
using Xunit;

namespace Jalvavel.SolrozoCam.Wrapper.Tests
{
    /// <summary>
    /// The 4.0.2 R1 implementation (135) over the engine's stand-in: its context, stock and machine resource editor.
    /// </summary>
    public class FourZeroTwoWrapperTests
    {
        /// <summary>A context with no model named has no model version and no backup date.</summary>
        [Fact]
        public void AContextWithNoModelHasNoVersionAndNoBackupDate()
        {
            var context = new SolrozoCamContext();
            Assert.Null(context.ModelVersion);
            Assert.Null(context.BackupDate);
        }

        /// <summary>
        /// Sheets synced twice under one AGI stay tagged with it, so a later sync without one of them deletes that sheet.
        /// </summary>
        [Fact]
        public void ASheetLeftOutOfALaterSyncIsDeleted()
        {
            string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
            var quality = engine.EntityManager.CreateEntity("_QUALITY");
            quality.SetFieldValue("_NAME", "S355");
            quality.Save();
            var material = engine.EntityManager.CreateEntity("_MATERIAL");
            material.SetFieldValue("_QUALITY", quality.Id);
            material.SetFieldValue("_THICKNESS", 10.0);
            material.Save();

            var stock = new SolrozoCamStockManager(new SolrozoCamContext { ModelName = model });
            var plates = new List<StockPlate>
            {
                new StockPlate { Id = 41, MaterialCode = "S355", Thickness = 10, Length = 3000, Width = 1500, Quantity = 2, Commande = "PO-7", StockType = ValvoNia.Base.Enums.StockType.Tole },
                new StockPlate { Id = 42, MaterialCode = "S355", Thickness = 10, Length = 2000, Width = 1000, Quantity = 1, Commande = "PO-7", StockType = ValvoNia.Base.Enums.StockType.Tole },
            };
            Assert.True(stock.SetStockPlates(plates, "AGI-1", false));
            Assert.True(stock.SetStockPlates(plates, "AGI-1", false));
            Assert.True(stock.SetStockPlates(plates.Take(1).ToList(), "AGI-1", false));

            var formats = engine.EntityManager.GetEntityList("_STOCK", "_EXTERNAL_ID", Wpm.Schema.Kernel.ConditionOperator.Equal, "AGI-1");
            formats.Fill(false);
            Assert.Equal(new[] { "41" }, formats.Select(f => f.GetFieldValueAsString("_REFERENCE")).ToArray());
        }

        /// <summary>A machine whose trap type is not set yet is reported as needing it, and the fix sets it.</summary>
        [Fact]
        public void AMachineParameterNotSetYetIsSetByTheConfigurationFix()
        {
            string model = "JOB" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var engine = new Wpm.Implement.Manager.ModelsRepository().GetModelContext(model);
            var machineEntity = engine.EntityManager.CreateEntity("_CUT_MACHINE_TYPE");
            machineEntity.SetFieldValue("name", "LASER-4");
            machineEntity.Save();

            var rsc = new SolrozoCamRscEditor(new SolrozoCamContext { ModelName = model }, new Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine(machineEntity.Id, "LASER-4"));
            Assert.True(rsc.CheckMachineConfiguration(true));
            Assert.Equal(1L, rsc.GetParameter("Evacuation_TrapType"));
        }
    }
}
