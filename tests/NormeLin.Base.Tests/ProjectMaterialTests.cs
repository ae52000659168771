using System;
using NormeLin.Base.Project;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class ProjectMaterialTests
    {
        [Fact]
        public void Clearing_the_material_empties_MAT_ID_when_the_row_has_no_material_name()
        {
            var dt = new NormeLin.SP_DataTable("PROJECT");
            dt.Columns.Add("MAT_ID", typeof(int));
            dt.Rows.Add(7);
            var row = new Project_Row(dt.Rows[0]);

            row.MAT_ID = DBNull.Value;

            Assert.Equal(DBNull.Value, row.MAT_ID);
        }
    }
}
