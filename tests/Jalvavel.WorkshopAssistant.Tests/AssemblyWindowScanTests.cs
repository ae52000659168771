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
    /// another kind reports nothing. Its grid cannot be built under Mono (038's SP_DataGridView reads a resource that did
    /// not come) and its part columns come from 053's BuildViewColumns.Part, which stops at a hidden column name, so the scans run on the manager with
    /// no form (its Close then does nothing).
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
