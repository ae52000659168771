using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AssemblyTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The assembly screen is a FormStandard, which Mono cannot create. The program (the affair screen, the shipping
        // helper) hands it the path it is opened under: under a project or a drawing the key is fixed; only under a
        // drawing does New create assemblies.
        [Fact]
        public void Only_under_a_drawing_are_new_assemblies_allowed()
        {
            var form = (FormAssembly)FormatterServices.GetUninitializedObject(typeof(FormAssembly));
            form.ecCle0 = new DBSearchTextBox();
            form.ecCle1 = new DBSearchTextBox();
            form.tsBtnNew = new ButtonItem();

            var manager = (FormAssemblyManager)FormatterServices.GetUninitializedObject(typeof(FormAssemblyManager));
            System.Type type = typeof(FormAssemblyManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);

            manager.SelectedDrawing = -1;
            manager.SelectedProject = -1;
            Assert.True(form.ecCle0.Enabled);
            Assert.False(form.ecCle0.ReadOnly);
            Assert.True(manager.DisableBtnNew);

            manager.SelectedProject = 42;
            Assert.False(form.ecCle0.Enabled);
            Assert.True(form.ecCle0.ReadOnly);
            Assert.False(form.ecCle1.AutoCreation);
            Assert.True(manager.DisableBtnNew);
            Assert.False(form.tsBtnNew.Enabled);

            manager.SelectedDrawing = 7;
            Assert.True(form.ecCle1.AutoCreation);
            Assert.False(manager.DisableBtnNew);
        }
    }
}
