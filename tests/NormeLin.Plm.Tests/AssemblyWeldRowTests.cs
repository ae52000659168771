using System;
using System.Data;
using System.Reflection;
using NormeLin.Plm.AssemblyWeld;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class AssemblyWeldRowTests
    {
        [Fact]
        public void A_weld_whose_all_around_flag_is_empty_is_not_built_all_around()
        {
            var dt = new DataTable(Keys_of_tables.ASSEMBLY_WELD);
            foreach (FieldInfo field in typeof(Keys_of_tables.ASSEMBLY_WELD_Fields).GetFields())
            {
                dt.Columns.Add((string)field.GetRawConstantValue(), typeof(object));
            }
            var row = new AssemblyWeld_Row(dt);
            row.SetDefaultValue();
            row.ASW_AROUND = DBNull.Value;

            var weld = AssemblyWeld_Factory.GetCam3D(row);

            Assert.False(weld.Around);
            Assert.True(weld.Shop);
        }
    }
}
