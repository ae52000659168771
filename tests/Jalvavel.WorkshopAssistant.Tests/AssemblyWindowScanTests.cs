using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.WorkshopAssistant.Forms;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The assembly parts window: a scanned action closes it and reports the function key it stands for, and a scan of
    /// another kind reports nothing. Its part columns come from 053's BuildViewColumns.Part: once its first column is
    /// added, the grid drops its rows and stops at 038's SP_DataGridView.ava (no body), so the scans run on the manager
    /// with no form (its Close then does nothing).
    /// </summary>
    public class AssemblyWindowScanTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static void Scan(FormAssemblyManager manager, string code)
        {
            var keyPress = typeof(FormAssemblyManager).GetMethod("FormAssembly_KeyPress", Private);
            foreach (char c in code)
            {
                keyPress.Invoke(manager, new object[] { null, new KeyPressEventArgs(c) });
            }
        }

        [Fact]
        public void A_scanned_action_reports_its_function_key_and_another_scan_reports_nothing()
        {
            var manager = (FormAssemblyManager)FormatterServices.GetUninitializedObject(typeof(FormAssemblyManager));

            Scan(manager, "*ACTHELP*");
            Assert.Equal(Keys.F1, manager.KeyCodeReturn);
            Scan(manager, "*ACTASS*");
            Assert.Equal(Keys.F2, manager.KeyCodeReturn);
            Scan(manager, "*ACTTRACEABILITY*");
            Assert.Equal(Keys.F5, manager.KeyCodeReturn);
            Scan(manager, "*ACTWELD*");
            Assert.Equal(Keys.F6, manager.KeyCodeReturn);

            Scan(manager, "*ACTREFRESH*");
            Assert.Equal(Keys.None, manager.KeyCodeReturn);
            manager.KeyCodeReturn = Keys.F2;
            Scan(manager, "*PCE12*");
            Assert.Equal(Keys.F2, manager.KeyCodeReturn);
        }
    }
}
