using System.Data;
using ElnoRa.Data.Alridex.Employee;
using NormeLin.Base.Employee;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class EmployeeNodeTests
    {
        [Fact]
        public void An_employee_row_shows_its_number_names_and_functions()
        {
            var table = new DataTable();
            foreach (var column in new[] { "EMP_ID", "EMP_REG_NUM", "EMP_BADGE_NUM", "EMP_NAME", "EMP_1ST_NAME", "EMP_TEL", "EMP_FUNC", "EMP_SUPER" })
                table.Columns.Add(column);
            var row = new Employee_Row(table.Rows.Add(42, " M007 ", "B1", "Durand", "Ana", "", (int)EmployeeFunction.AccountManager, false));

            var node = new EmployeeNode(row, null, null, true, false);

            Assert.Equal("N42", node.Name);
            Assert.Equal("M007", node.Text);
            Assert.Equal(new[] { "B1", "Durand", "Ana" }, new[] { node.Cells[1].Text, node.Cells[2].Text, node.Cells[3].Text });
            // The function cell lists the set function flags (here one), without the undefined one.
            Assert.Equal(EmployeeFunction.AccountManager.GetTrad(), node.Cells[6].Text);
        }
    }
}
