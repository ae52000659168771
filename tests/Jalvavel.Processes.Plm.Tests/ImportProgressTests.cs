using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Processes.Plm.Import;
using Jalvavel.Processes.Plm.Import.ImportManager;
using Jalvavel.Processes.Plm.Import.Objects;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class ImportProgressTests
    {
        // The project import counts the rows it expects per kind (CalcTotalProgress) and each staged row advances the overall
        // progress only while its kind stays within that count: a row past it is logged, not counted again.
        [Fact]
        public void RowsOfAKind_AdvanceProgress_OnlyUpToTheirExpectedCount()
        {
            ValvoNia.Base.Param.bPhase = false;
            ValvoNia.Base.Param.Welds = false;
            ValvoNia.Base.Param.GestionProduit = false;
            var filling = new ImportFillingManager();
            filling.BradavanMaterial.Add(new Material_Import("S235"));
            filling.BradavanMaterial.Add(new Material_Import("S235"));
            filling.BradavanProfile = new List<Profile_Import> { new Profile_Import("HEA100"), new Profile_Import("HEA100") };
            filling.BradavanTooling = new List<Tooling_Import>();

            // The constructor opens the import's link row in the database; the progress rule needs none of it.
            var manager = (ProjectImportManagerBase)FormatterServices.GetUninitializedObject(typeof(ProjectImportManagerBase));
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(ProjectImportManagerBase).GetField("importFillingManager", flags).SetValue(manager, filling);
            var reported = new List<int>();
            manager.ProgressChanged += (s, e) => reported.Add(e.ProgressPercentage);

            typeof(ProjectImportManagerBase).GetMethod("Import_CalculateProgressEvent", flags).Invoke(manager, null);
            reported.Clear();
            MethodInfo rowDone = typeof(ProjectImportManagerBase).GetMethod("IgnoreData_Import_ValidRowEvent", flags);
            for (int i = 0; i < 3; i++)
                rowDone.Invoke(manager, new object[] { "Material" });

            Assert.Equal(new[] { 25, 50, 50 }, reported);
        }
    }
}
