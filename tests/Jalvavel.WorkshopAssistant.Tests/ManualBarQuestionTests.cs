using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.WorkshopAssistant.Forms;
using NormeLin.Plm.Feedback.Processing_Monitor_Man_Bar;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The manual bar question the feedback screen asks when a bar is cut by hand: OK is refused while a required field
    /// is missing or a remnant does not fit its bar, and every faulty field is flagged at once. The manager's own
    /// constructor fills its lists from the database (profiles, materials, storages of the pieces), so the rule runs on
    /// the manager with its form and the bar row the constructor keeps.
    /// </summary>
    [Collection("Local settings")]
    public class ManualBarQuestionTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "wa-" + Guid.NewGuid().ToString("N"));

        public ManualBarQuestionTests()
        {
            Directory.CreateDirectory(folder);
            ValvoNia.Base.Configuration.LocalSettingsHelper.Initialize(folder);
            ValvoNia.Base.Configuration.LocalSettingsHelper.LoadFile();
        }

        public void Dispose()
        {
            ValvoNia.Base.Variables.LocalSettings = null;
            Directory.Delete(folder, true);
        }

        private static FormAskManualBarManager Question(FbkInputOption castInput, Processing_Monitor_Man_Bar_Row bar)
        {
            var manager = (FormAskManualBarManager)FormatterServices.GetUninitializedObject(typeof(FormAskManualBarManager));
            Type type = typeof(FormAskManualBarManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, new FormAskManualBar());
            typeof(FormAskManualBarManager).GetField("_monitorManBarRow", Private).SetValue(manager, bar);
            typeof(FormAskManualBarManager).GetField("_activateCastInput", Private).SetValue(manager, castInput);
            return manager;
        }

        private static Processing_Monitor_Man_Bar_Row Bar(object trackingId, double length, double width, double remnantLength, double remnantWidth)
        {
            var table = new DataTable();
            foreach (var column in new[] { "PRF_ID", "MAT_ID", "PMB_TRA", "PMB_LEN", "PMB_WDT", "PMB_CHU_LEN", "PMB_CHU_WDT", "STR_ID", "LOC_ID",
                "PMB_STR", "PMB_LOC", "STR_ID_CHU", "LOC_ID_CHU", "PMB_STR_CHU", "PMB_LOC_CHU", "PMB_DUR" })
                table.Columns.Add(column, typeof(object));
            var row = table.NewRow();
            row["PRF_ID"] = 4;
            row["MAT_ID"] = 2;
            row["PMB_TRA"] = trackingId ?? DBNull.Value;
            row["PMB_LEN"] = length;
            row["PMB_WDT"] = width;
            row["PMB_CHU_LEN"] = remnantLength;
            row["PMB_CHU_WDT"] = remnantWidth;
            table.Rows.Add(row);
            return new Processing_Monitor_Man_Bar_Row(row);
        }

        private static ElnoRa.ErrorProvider Ok(FormAskManualBarManager manager)
        {
            typeof(FormAskManualBarManager).GetMethod("BtnOk_Click", Private).Invoke(manager, new object[] { null, EventArgs.Empty });
            return manager.Form.errorProvider;
        }

        [Fact]
        public void Ok_is_refused_while_the_required_heat_number_is_missing_or_the_remnant_outgrows_its_bar()
        {
            // Heat number required but not given, remnant longer than the bar: both flagged.
            var errors = Ok(Question(FbkInputOption.Needed, Bar(null, 6000, 100, 6500, 100)));
            Assert.Equal(2, errors.ErrorCount);

            // A remnant given by its length alone is incoherent for a cut bar.
            Assert.Equal(1, Ok(Question(FbkInputOption.Enable, Bar(null, 6000, 100, 500, 0))).ErrorCount);

            // The same bar complete, with its heat number and a fitting remnant: nothing flagged.
            Assert.False(Ok(Question(FbkInputOption.Needed, Bar("H-77", 6000, 100, 500, 100))).HasError);
            // A heat number that is not asked for is not required.
            Assert.False(Ok(Question(FbkInputOption.Disable, Bar(null, 6000, 100, 0, 0))).HasError);
        }
    }
}
