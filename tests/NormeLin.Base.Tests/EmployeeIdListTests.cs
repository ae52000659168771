using System.Data;
using NormeLin.Base.Employee;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class EmployeeIdListTests
    {
        [Fact]
        public void Ids_written_with_their_names_read_back_as_the_same_ids()
        {
            var companies = new DataTable("COMPANY");
            companies.Columns.Add("ID", typeof(int));
            companies.Columns.Add("NAME", typeof(string));
            companies.PrimaryKey = new[] { companies.Columns["ID"] };
            companies.Rows.Add(3, "North");
            companies.Rows.Add(7, "South");

            var dt = new NormeLin.SP_DataTable("Employee");
            dt.Columns.Add("EMP_COMPANY", typeof(string));
            dt.Columns.Add("EMP_COMPLIST", typeof(string));
            dt.Rows.Add("7,3", null);
            var row = new Employee_Row(dt.Rows[0]);

            Employee_Factory.SetNamListForIdList(row, companies, "EMP_COMPANY", "EMP_COMPLIST", "NAME");

            Assert.Equal("North;South", row["EMP_COMPLIST"]);
            Assert.Equal(new[] { 3, 7 }, Employee_Factory.GetIdList(row, "EMP_COMPANY"));
        }
    }
}
