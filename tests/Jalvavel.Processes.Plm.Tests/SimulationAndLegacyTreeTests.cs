using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Processes.Plm.AssemblyAction.Actions;
using Jalvavel.Processes.Plm.Minosse;
using NormeLin.Plm.Assembly;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Plm.ProductionTree.Legacy;
using Jalvavel.Solrozo.Base.Model;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    /// <summary>
    /// The DDDMachineNC time calculation reads the simulator's report into part times. The engine's
    /// constructor needs the installed simulator (registry and program), so the report step runs on an
    /// instance that holds only the report path.
    /// </summary>
    public class MinosseTtsTimeCalcTests
    {
        private static PnTimeInfo Format(string reportXml, out string xmlContent)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, reportXml);
            try
            {
                var calc = (MinosseTTSTimeCalc)FormatterServices.GetUninitializedObject(typeof(MinosseTTSTimeCalc));
                typeof(MinosseTTSTimeCalc).GetField("reportTTSFilePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(calc, path);
                var args = new object[] { null };
                var result = (PnTimeInfo)typeof(MinosseTTSTimeCalc).GetMethod("FormatReport", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(calc, args);
                xmlContent = (string)args[0];
                return result;
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Report_PhasesAddUpPerKindInSeconds_TotalFromTheReport()
        {
            var times = Format(
                "<report duration=\"125000\">" +
                "<phase name=\"TOOL PATH\" overallDuration=\"20000\"/><phase name=\"TOOL PATH\" overallDuration=\"5000\"/>" +
                "<phase name=\"SCRIBING DRILLS\" overallDuration=\"1000\"/><phase name=\"SCRIBING MILLS\" overallDuration=\"2000\"/>" +
                "<phase name=\"TOOL CHANGE\" overallDuration=\"3000\"/><phase name=\"MARKING\" overallDuration=\"4000\"/>" +
                "<phase name=\"OTHERS\" overallDuration=\"90000\"/></report>", out var xml);

            Assert.Equal(125.0, times.TotalTime);
            Assert.Equal(25.0, times.DrillingTime);
            Assert.Equal(3.0, times.ScribingTime);
            Assert.Equal(3.0, times.ToolChangeTime);
            Assert.Equal(4.0, times.MarkingTime);
            Assert.Equal(0.0, times.CuttingTime);
            Assert.StartsWith("<report", xml);
        }

        [Fact]
        public void Report_WithNoDuration_MeansNothingSimulated()
        {
            var times = Format("<report duration=\"0\"><phase name=\"TOOL PATH\" overallDuration=\"20000\"/></report>", out var xml);

            Assert.Null(times);
            Assert.Equal(string.Empty, xml);
        }

        [Fact]
        public void MachineFolder_IsTheHighestVersionOfTheSimulatorFolders()
        {
            var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(root, "DDDMachineNC1.2.3"));
            Directory.CreateDirectory(Path.Combine(root, "DDDMachineNC1.10.0"));
            try
            {
                var calc = FormatterServices.GetUninitializedObject(typeof(MinosseTTSTimeCalc));
                var folder = typeof(MinosseTTSTimeCalc).GetMethod("GetDDDMachineFolder", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(calc, new object[] { root });
                Assert.Equal("DDDMachineNC1.10.0", folder);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }

    public class ProductionTreeHelperV1Tests
    {
        [Fact]
        public void BuildTree_NeedsWorkstationsAndAnOrder_ThenStopsAtItsHiddenLayoutText()
        {
            // No allowed workstation or no order: nothing is built.
            Assert.Null(ProductionTreeHelperV1.BuildTree(42, new List<int>(), new List<int>(), new List<int>()));
            Assert.Null(ProductionTreeHelperV1.BuildTree(0, new List<int> { 1 }, new List<int>(), new List<int>()));

            // With both, the build starts its layout, whose step text is a hidden string (its resource did not come).
            var reports = new List<System.ComponentModel.ProgressChangedEventArgs>();
            System.ComponentModel.ProgressChangedEventHandler handler = (sender, e) => reports.Add(e);
            ProductionTreeHelperV1.ReportProgress += handler;
            try
            {
                Assert.ThrowsAny<Exception>(() => ProductionTreeHelperV1.BuildTree(42, new List<int> { 1 }, new List<int>(), new List<int>()));
            }
            finally
            {
                ProductionTreeHelperV1.ReportProgress -= handler;
            }
            Assert.Empty(reports);
        }
    }

    public class WeldingSymbolsAssemblyActionTests
    {
        [Fact]
        public void CheckAssemblyRow_OffersWeldingSymbolsOnlyToValidAssemblies()
        {
            // The check state as the assembly query gives it (Assembly_Row.ASS_CHK reads the PCE_CHK column).
            var table = new DataTable();
            table.Columns.Add("PCE_CHK", typeof(int));
            table.Rows.Add((int)PartCheckState.CheckedAndValid);
            table.Rows.Add((int)PartCheckState.Validated);
            table.Rows.Add((int)PartCheckState.Warning);

            Assert.True(AddWeldingSymbolsAssemblyAction.CheckAssemblyRow(new Assembly_Row(table.Rows[0])));
            Assert.True(AddWeldingSymbolsAssemblyAction.CheckAssemblyRow(new Assembly_Row(table.Rows[1])));
            Assert.False(AddWeldingSymbolsAssemblyAction.CheckAssemblyRow(new Assembly_Row(table.Rows[2])));
        }
    }
}
