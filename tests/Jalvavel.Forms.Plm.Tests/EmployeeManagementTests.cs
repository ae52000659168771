using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.AdvTree;
using ElnoRa;
using NormeLin.Base.Employee;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class EmployeeManagementTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void SetField(object target, string name, object value)
        {
            System.Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        // The employees management screen (a FormStandard, which Mono cannot create) lists the employees under the
        // root node of its employee list, sorted; binding again after a reset rebuilds the list rather than adding to it.
        [Fact]
        public void The_employee_list_holds_each_employee_once_in_order()
        {
            var form = (FormEmployeeManagement)FormatterServices.GetUninitializedObject(typeof(FormEmployeeManagement));
            form.tvEmployee = new SpTreeView();
            form.SpNode = new Node { Text = "Employees" };
            form.tvEmployee.Nodes.Add(form.SpNode);
            form.cmEmployeeListEmployeeNode = new DevComponents.DotNetBar.ButtonItem();
            var manager = (FormEmployeeManagementManager)FormatterServices.GetUninitializedObject(typeof(FormEmployeeManagementManager));
            SetField(manager, "form", form);

            var employees = new NormeLin.SP_DataTable("EMPLOYE") { ConnectionObject = new NormeLin.MySQL.ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            employees.Columns.Add("EMP_ID", typeof(int));
            employees.Columns.Add("EMP_REG_NUM");
            employees.Rows.Add(1, "ZOLA");
            employees.Rows.Add(2, "ADAM");
            employees.Rows.Add(3, "MARC");
            SetField(manager, "empTable", new Employee_Table(employees));

            MethodInfo bind = typeof(FormEmployeeManagementManager).GetMethod("BindEmployeeTree", Private);
            bind.Invoke(manager, null);
            bind.Invoke(manager, null);

            Assert.Equal(new[] { "ADAM", "MARC", "ZOLA" }, form.SpNode.Nodes.Cast<Node>().Select(n => n.Text).ToArray());
        }
    }
}
