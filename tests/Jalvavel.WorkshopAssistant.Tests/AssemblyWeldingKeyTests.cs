using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.WorkshopAssistant.Forms;
using Xunit;

namespace Jalvavel.WorkshopAssistant.Tests
{
    /// <summary>
    /// The welding form of an assembly: F1 to F5 close it and hand the key back, Return and Escape close it reporting
    /// nothing. Its designer reads hidden strings, so the keys run on the manager
    /// over a bare form holding only the close button.
    /// </summary>
    public class AssemblyWeldingKeyTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        [Fact]
        public void Function_keys_close_and_report_the_key_and_return_closes_reporting_nothing()
        {
            var manager = (FormAssemblyWeldingPFManager)FormatterServices.GetUninitializedObject(typeof(FormAssemblyWeldingPFManager));
            var form = (FormAssemblyWeldingPF)FormatterServices.GetUninitializedObject(typeof(FormAssemblyWeldingPF));
            var closes = 0;
            form.btnClose = new ButtonItem();
            form.btnClose.Click += (s, e) => closes++;
            var type = typeof(FormAssemblyWeldingPFManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            var keyDown = typeof(FormAssemblyWeldingPFManager).GetMethod("Form_KeyDown", Private);

            keyDown.Invoke(manager, new object[] { null, new KeyEventArgs(Keys.Return) });
            Assert.Equal(Keys.None, manager.KeyCodeReturn);
            keyDown.Invoke(manager, new object[] { null, new KeyEventArgs(Keys.F3) });
            Assert.Equal(Keys.F3, manager.KeyCodeReturn);
            keyDown.Invoke(manager, new object[] { null, new KeyEventArgs(Keys.F5) });
            Assert.Equal(Keys.F5, manager.KeyCodeReturn);
            keyDown.Invoke(manager, new object[] { null, new KeyEventArgs(Keys.F6) });
            Assert.Equal(Keys.F5, manager.KeyCodeReturn);
            Assert.Equal(4, closes);
        }
    }
}
