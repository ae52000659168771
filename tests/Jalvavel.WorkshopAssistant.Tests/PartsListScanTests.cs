using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Jalvavel.Processes.Api.Model;
using Jalvavel.WorkshopAssistant.Forms;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The parts list (parts cut from a bar, or the rows of one bundle): a scanned F1 action closes it and reports F1
    /// in bar mode only, and a scanned cancel reports nothing. Its form and grid are built, but its load reads the
    /// parts from the database, so the scans run on the manager with no form.
    /// </summary>
    public class PartsListScanTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static void Scan(FormPartsManager manager, string code)
        {
            var keyPress = typeof(FormPartsManager).GetMethod("FormParts_KeyPress", Private);
            foreach (char c in code)
            {
                keyPress.Invoke(manager, new object[] { null, new KeyPressEventArgs(c) });
            }
        }

        [Fact]
        public void A_scanned_F1_reports_F1_in_bar_mode_only_and_a_scanned_cancel_reports_nothing()
        {
            var manager = (FormPartsManager)FormatterServices.GetUninitializedObject(typeof(FormPartsManager));

            Scan(manager, "*ACTHELP*");
            Assert.Equal(Keys.F1, manager.KeyCodeReturn);

            Scan(manager, "*ACTCANCEL*");
            Assert.Equal(Keys.None, manager.KeyCodeReturn);

            typeof(FormPartsManager).GetField("_contextCallFromBundle", Private).SetValue(manager, true);
            Scan(manager, "*ACTHELP*");
            Assert.Equal(Keys.None, manager.KeyCodeReturn);
        }
    }
}
