using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Jalvavel.WorkshopAssistant.Forms;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The production choice dialog (which job of a part to resume, or a new production, listed last and chosen by
    /// default): a scanned operator badge selects the job that operator is on. Its constructor reads the company's
    /// employees from the database, so the dialog runs on the manager with the job rows its constructor builds.
    /// </summary>
    public class ProductionChoiceTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static object Job(Type rowType, int id, params string[] badges)
        {
            var row = Activator.CreateInstance(rowType, true);
            rowType.GetProperty("CHJ_ID").SetValue(row, id);
            rowType.GetProperty("bradavanBadge").SetValue(row, badges.Length == 0 ? null : new List<string>(badges));
            return row;
        }

        [Fact]
        public void A_scanned_badge_selects_the_job_of_that_operator()
        {
            var type = typeof(FormUserProductionChooseManager);
            var manager = FormatterServices.GetUninitializedObject(type);
            var rowType = type.GetNestedType("JobDisplayRow", BindingFlags.NonPublic);
            var rows = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(rowType));
            rows.Add(Job(rowType, 11, "7"));
            rows.Add(Job(rowType, 12, "8", "42"));
            rows.Add(Job(rowType, 0));
            var source = new BindingSource { DataSource = rows };
            source.MoveLast();
            type.GetField("bindingSource", Private).SetValue(manager, source);

            var keyPress = type.GetMethod("Form_KeyPress", Private);
            foreach (char c in "*OPE42*")
            {
                keyPress.Invoke(manager, new object[] { null, new KeyPressEventArgs(c) });
            }
            Assert.Equal(1, source.Position);

            // A code of no known type is refused and leaves the selection.
            Assert.False((bool)type.GetMethod("CallModuleFromBarcode", Private).Invoke(manager, new object[] { "XYZ42" }));
            Assert.Equal(1, source.Position);
        }
    }
}
