using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using ElnoRa.Data.StockProducts;
using NormeLin.Base.Funct_Fam;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class FunctFamilyTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static FunctFamNode Family(int id, int system)
        {
            var dt = new DataTable("FUNCT_FAM");
            foreach (string column in new[] { "FAM_ID", "FAM_PID", "FAM_SYS", "FAM_NAME", "FAM_DES", "FAM_PRD_HINT_SPEC1", "FAM_PRD_HINT_SPEC2",
                "FAM_PRD_HINT_SPEC3", "FAM_PRD_HINT_SPEC4", "FAM_PRD_HINT_SPEC5", "FAM_MAJO", "FAM_DIM_COUNT" })
                dt.Columns.Add(column);
            DataRow row = dt.Rows.Add(id, null, system, "F" + id);
            return new FunctFamNode(new Funct_Fam_Row(row), null);
        }

        private static T Manager<T>(object form)
        {
            var manager = (T)FormatterServices.GetUninitializedObject(typeof(T));
            System.Type type = typeof(T);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
        }

        // The family screen is a FormStandard, which Mono cannot create: its rule run when the tree's selection
        // changes (a system family can be neither removed nor given children) runs on the tree and its buttons.
        [Fact]
        public void A_system_family_in_the_selection_disables_remove_and_add()
        {
            var form = (FormFunctFamily)FormatterServices.GetUninitializedObject(typeof(FormFunctFamily));
            form.tvFunctFamily = new TvFunctFamilies();
            form.btnRemove = new ButtonX();
            form.btnAdd = new ButtonX();
            FunctFamNode bolts = Family(1, 1), plates = Family(2, 0);
            form.tvFunctFamily.Nodes.Add(bolts);
            form.tvFunctFamily.Nodes.Add(plates);
            var manager = Manager<FormFunctFamilyManager>(form);
            MethodInfo selectionChanged = typeof(FormFunctFamilyManager).GetMethod("tvFunctFamilySelectionChanged", Private);

            form.tvFunctFamily.SelectedNode = bolts;
            selectionChanged.Invoke(manager, new object[] { form.tvFunctFamily, System.EventArgs.Empty });
            Assert.False(form.btnRemove.Enabled);
            Assert.False(form.btnAdd.Enabled);

            form.tvFunctFamily.SelectedNode = plates;
            selectionChanged.Invoke(manager, new object[] { form.tvFunctFamily, System.EventArgs.Empty });
            Assert.True(form.btnRemove.Enabled);
            Assert.True(form.btnAdd.Enabled);
        }
    }
}
