using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class DrawingTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The drawing screen is a FormStandard, which Mono cannot create. The program hands the screen the project it is
        // opened under (SelectedProject): under a project, the project key is fixed and New creates drawings in it; with
        // none (-1), the key is free and New stays off.
        [Fact]
        public void Under_a_project_the_key_is_fixed_and_new_drawings_are_allowed()
        {
            var form = (FormDrawing)FormatterServices.GetUninitializedObject(typeof(FormDrawing));
            form.ecCle0 = new DBSearchTextBox();
            form.ecCle1 = new DBSearchTextBox();
            form.tsBtnNew = new ButtonItem();

            var manager = (FormDrawingManager)FormatterServices.GetUninitializedObject(typeof(FormDrawingManager));
            System.Type type = typeof(FormDrawingManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);

            manager.SelectedProject = 42;
            Assert.False(form.ecCle0.Enabled);
            Assert.True(form.ecCle0.ReadOnly);
            Assert.True(form.ecCle1.AutoCreation);
            Assert.False(manager.DisableBtnNew);

            manager.SelectedProject = -1;
            Assert.True(form.ecCle0.Enabled);
            Assert.False(form.ecCle0.ReadOnly);
            Assert.False(form.ecCle1.AutoCreation);
            Assert.True(manager.DisableBtnNew);
            Assert.False(form.tsBtnNew.Enabled);
        }
    }
}
