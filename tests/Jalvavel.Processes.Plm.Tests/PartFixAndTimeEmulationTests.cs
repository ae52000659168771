using System;
using System.IO;
using Jalvavel.Processes.Plm.PartAction.Actions;
using Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction;
using Jalvavel.Processes.Plm.TimeCalculation.Plate;
using NormeLin.Plm.Part;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using Xunit;
using PartErrorTypeValue = ValvoNia.Cad.Cam3D.ProjectStructure.PartErrorTypeValue;

namespace Jalvavel.Processes.Plm.Tests
{
    public class PartFixAndTimeEmulationTests
    {
        private class CountingFix : IFixErrorPartActionType
        {
            public int Calls;
            public PartErrorTypeValue ErrorType => PartErrorTypeValue.HoleError;
            public int Id => 0;
            public string Name => "count";
            public event InvokeMethodEventHandler InvokeMethod { add { } remove { } }
            public bool Fix(Part_Row partRow) { Calls++; return true; }
        }

        private class FixAction : FixErrorPartAction
        {
            public FixAction(FixErrorPartActionOptions options) : base(null, options) { }
            public bool Apply(Part_Row row, object options) => ActionPartRow(row, "P1", options, false);
        }

        [Fact]
        public void FixErrorAction_LeavesAPartThatIsNeitherCheckedNorInImportError()
        {
            var fix = new CountingFix();
            var options = new FixErrorPartActionOptions();
            options.Actions.Add(fix);
            var table = new System.Data.DataTable("PIECE");
            foreach (var column in new[] { "PCE_ID", "PCE_CHK", "PCE_ERR_IMP" })
                table.Columns.Add(column, typeof(int));
            var row = new Part_Row(table.Rows.Add(1, 0, 0));

            Assert.False(new FixAction(options).Apply(row, options));
            Assert.Equal(0, fix.Calls);
        }

        [Fact]
        public void FixLists_OfferForEachErrorTypeOnlyFixesKeyedByThatType()
        {
            // The chosen fixes are keyed by their own ErrorType and looked up by the part's error type.
            foreach (var type in new[] { PartErrorTypeValue.HoleError, PartErrorTypeValue.PartMacroProblem, PartErrorTypeValue.Part, PartErrorTypeValue.PartMajorError })
            {
                var fixes = FixErrorPartActionHelper.GetFixListByErrorType(type);
                Assert.NotEmpty(fixes);
                Assert.All(fixes, f => Assert.Equal(type, f.ErrorType));
            }
        }

        private class ScribingAction : ConvertToScribingPartAction
        {
            public ScribingAction() : base(null, null) { }
            public bool Apply(Part_Row row, object options) => ActionPartRow(row, "P1", options, false);
        }

        [Fact]
        public void ConvertToScribing_RefusesOptionsThatConvertNothingBeforeLoadingThePart()
        {
            var table = new System.Data.DataTable("PIECE");
            table.Columns.Add("PCE_ID", typeof(int));
            var options = new ScribingConversionOptions { ConvertWebCuts = false, ConvertFlangeCuts = false, ConvertDoubleCuts = false,
                ConvertMacros = false, ConvertLeadCut = false, ConvertBending = false, ConvertChamfer = false };

            Assert.Throws<ScribingConversionOptionsException>(() => new ScribingAction().Apply(new Part_Row(table.Rows.Add(1)), options));
        }

        [Fact]
        public void LeadCutConverter_RefusesToUpdateAPartItHasNotLoaded()
        {
            using (var converter = new LeadCutConverter(null, new ScribingConversionOptions()))
                Assert.Throws<InvalidOperationException>(() => converter.UpdatePartWithScribings());
        }

        private static (bool completed, bool cancelled, Exception aborted) RunEmulation(bool withProcessor, object mode)
        {
            var dir = Path.Combine(Path.GetTempPath(), "tep" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            if (withProcessor)
                File.WriteAllText(Path.Combine(dir, "ProcessorPC.exe"), "");
            bool completed = false, cancelled = false;
            Exception aborted = null;
            try
            {
                using (var process = new TimeEmulationProcess(dir, dir))
                {
                    process.Completed += (s, e) => completed = true;
                    process.Cancelled += (s, e) => cancelled = true;
                    process.Aborted += (s, e) => aborted = e.Exception;
                    process.Run(mode);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
            return (completed, cancelled, aborted);
        }

        [Fact]
        public void TimeEmulation_CancelsWhenTheProcessorFolderHoldsNoProcessorProgram()
        {
            var outcome = RunEmulation(false, EmulatorMode.Emulator);

            Assert.True(outcome.cancelled);
            Assert.False(outcome.completed);
            Assert.Null(outcome.aborted);
        }

        [Fact]
        public void TimeEmulation_AbortsTheEmulatorModeWithoutACncFile()
        {
            var outcome = RunEmulation(true, EmulatorMode.Emulator);

            Assert.IsType<ArgumentNullException>(outcome.aborted);
            Assert.False(outcome.completed);
        }

        [Fact]
        public void TimeEmulation_AbortsAMissingSettingWithItsNameAndItsMessage()
        {
            var snapshots = Assert.IsType<ArgumentNullException>(RunEmulation(true, EmulatorMode.ExtractSnapshots).aborted);
            Assert.Equal("WsIpAddress", snapshots.ParamName);
            Assert.StartsWith("Indirizzo IP Work Station non valido.", snapshots.Message);
            Assert.Equal("FncFilelPath", Assert.IsType<ArgumentNullException>(RunEmulation(true, EmulatorMode.Emulator).aborted).ParamName);
        }
    }
}
