using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using ElnoRa.Data;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PartProductTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The part-product screen is a FormStandard, which Mono cannot create: as the affair screen opens it, it sets the
        // selected levels one by one; the project key is fixed once a drawing or an assembly is chosen, and new parts
        // (the key box's creation and the New button) are offered only under an assembly.
        [Fact]
        public void New_product_parts_only_under_a_selected_assembly()
        {
            var form = (FormPartProduct)FormatterServices.GetUninitializedObject(typeof(FormPartProduct));
            form.ecCle0 = new DBSearchTextBox();
            form.ecCle1 = new DBSearchTextBox();
            form.tsBtnNew = new ButtonItem { Enabled = true };
            var manager = (FormPartProductManager)FormatterServices.GetUninitializedObject(typeof(FormPartProductManager));
            System.Type type = typeof(FormPartProductManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            foreach (string level in new[] { "selectedContract", "selectedProject", "selectedDrawing", "selectedAssembly", "selectedPart" })
                typeof(FormPartViewBaseManager<FormPartProduct>).GetField(level, Private).SetValue(manager, -1);

            manager.SelectedContract = 3;
            Assert.True(form.ecCle0.Enabled);
            Assert.False(form.ecCle1.AutoCreation);
            Assert.False(form.tsBtnNew.Enabled);

            manager.SelectedDrawing = 7;
            Assert.False(form.ecCle0.Enabled);
            Assert.False(form.ecCle1.AutoCreation);

            manager.SelectedAssembly = 12;
            Assert.True(form.ecCle1.AutoCreation);
            Assert.False(manager.DisableBtnNew);
        }
    }
}
