using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Forms.Plm.ProjectManager.Xls;
using Jalvavel.Forms.Plm.Ship;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ShipAndProjectManagerTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The bar-selection dialog (FormSelectBarManager) binds its three pickers to SelectedBarBinder: OK needs a MEF, a nesting
        // and a bar; choosing another MEF clears the nesting and the bar under it, and a cleared picker (DBNull) reads as none.
        [Fact]
        public void Bar_choice_needs_mef_nesting_and_bar_and_a_new_mef_clears_them()
        {
            var choice = new SelectedBarBinder { MefIdObj = 4, NesIdObj = "7" };
            Assert.False(choice.IsValid);
            choice.BarIdObj = 9;
            Assert.True(choice.IsValid);

            choice.MefId = 5;
            Assert.Equal(-1, choice.NesId);
            Assert.Null(choice.BarIdObj);
            Assert.False(choice.IsValid);

            choice.NesIdObj = System.DBNull.Value;
            Assert.Null(choice.NesIdObj);
        }

        // The XLS import asks for a part with FormSelectPartManager: with a project chosen and no assembly, the part box
        // offers the parts of that project.
        [Fact]
        public void Part_choice_without_assembly_offers_the_parts_of_the_chosen_project()
        {
            var form = (FormSelectPart)FormatterServices.GetUninitializedObject(typeof(FormSelectPart));
            form.dbstbPart = new ElnoRa.Data.DBSearchTextBox();
            var manager = (FormSelectPartManager)FormatterServices.GetUninitializedObject(typeof(FormSelectPartManager));
            System.Type type = typeof(FormSelectPartManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            typeof(FormSelectPartManager).GetField("itemBinder", Private).SetValue(manager, new SelectedPartBinder(5) { ComId = 12 });

            typeof(FormSelectPartManager).GetMethod("vevDbstbPart_Enter", Private).Invoke(manager, new object[] { null, System.EventArgs.Empty });

            Assert.Contains("com_id = 12", form.dbstbPart.Requete);
        }

        // The shipping and packaging screens ask a component's quantity with FormShpSetQuantity(name, quantity, max): the box
        // starts at the given quantity, not at the maximum the base dialog would start from.
        [Fact]
        public void Shipping_quantity_starts_at_the_given_quantity()
        {
            using (var form = new FormShpSetQuantity("A1", 3, 8))
                Assert.Equal(3, form.Quantity);
        }
    }
}
