using System.Reflection;
using DevComponents.DotNetBar;
using Xunit;
using NestingExport = Jalvavel.Interfaces.Dalsanix.NestingExport;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    // The Dalsanix nesting export's file-name screen: OK adds the extension it was given to the typed name.
    public class DalsanixFileNameDialogTests
    {
        [Fact]
        public void Ok_adds_an_extension_given_without_its_dot_after_a_dot()
        {
            using (var manager = new NestingExport.FormAskFileNameManager())
            {
                manager.Load();
                manager.Form.Show();
                manager.SelectedFileName = "Nesting 12";
                manager.FileExtension = "xml";

                var ok = (ButtonItem)typeof(NestingExport.FormAskFileName).GetField("btnOk", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager.Form);
                ok.RaiseClick();

                Assert.Equal("Nesting 12.xml", manager.SelectedFileName);
                manager.Form.Close();
            }
        }
    }
}
