using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Plm.ExecutionClass;
using NormeLin;
using NormeLin.Base.ExecutionClass;
using NormeLin.MySQL;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ExecutionClassesTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The company's execution classes as ExecutionClass_Factory.GetByCpyId gives them.
        private static ExecutionClass_Table Classes(params object[][] rows)
        {
            var dt = new SP_DataTable("EXECUTION_CLASS") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("EXC_CLS_ID", typeof(int));
            dt.Columns.Add("EXC_CLS_NAM", typeof(string));
            dt.Columns.Add("EXC_CLS_ORD", typeof(int));
            foreach (object[] row in rows)
                dt.Rows.Add(row);
            return new ExecutionClass_Table(dt);
        }

        // The screen is a FormStandard, which Mono cannot create (user32 GetActiveWindow): its manager's rules
        // run on the tree and the name box alone.
        [Fact]
        public void A_class_is_renamed_in_its_row_and_an_empty_name_is_ignored()
        {
            var form = (FormExecutionClasses)FormatterServices.GetUninitializedObject(typeof(FormExecutionClasses));
            form.tvExecutionClasses = new ElnoRa.SpTreeView();
            form.tbNom = new ElnoRa.SPTextBox();
            form.elementStyleGroupNode = new ElementStyle();
            var manager = (FormExecutionClassesManager)FormatterServices.GetUninitializedObject(typeof(FormExecutionClassesManager));
            System.Type type = typeof(FormExecutionClassesManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            ExecutionClass_Table table = Classes(new object[] { 1, "Light", 2 }, new object[] { 2, "Heavy", 9 });
            typeof(FormExecutionClassesManager).GetField("currentTable", Private).SetValue(manager, table);

            typeof(FormExecutionClassesManager).GetMethod("RefreshBinding", Private).Invoke(manager, null);
            NodeCollection nodes = form.tvExecutionClasses.Nodes;
            Assert.Equal(2, nodes.Count);
            Assert.Equal(new[] { "2", "Light", ValvoNia.Base.Traduction.TradWord("Exc2") },
                new[] { nodes[0].Cells[0].Text, nodes[0].Cells[1].Text, nodes[0].Cells[2].Text });
            // An order that names no exigency level gets no level label.
            Assert.Equal(string.Empty, nodes[1].Cells[2].Text);

            MethodInfo nameChanged = typeof(FormExecutionClassesManager).GetMethod("TextBox_TextChanged", Private);
            form.tvExecutionClasses.SelectedNode = nodes[1];
            form.tbNom.Text = "Very heavy";
            nameChanged.Invoke(manager, new object[] { null, null });
            Assert.Equal("Very heavy", ((ExecutionClass_Row)nodes[1].Tag).EXC_CLS_NAM);
            Assert.Equal("Very heavy", nodes[1].Cells[1].Text);

            form.tbNom.Text = string.Empty;
            nameChanged.Invoke(manager, new object[] { null, null });
            Assert.Equal("Very heavy", ((ExecutionClass_Row)nodes[1].Tag).EXC_CLS_NAM);
        }
    }
}
