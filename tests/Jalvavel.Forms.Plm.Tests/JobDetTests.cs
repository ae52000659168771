using System.Reflection;
using System.Runtime.Serialization;
using ElnoRa.Data;
using Jalvavel.Forms.Data;
using NormeLin.Plm.JobDet;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class JobDetTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void SetBaseField(object target, string name, object value)
        {
            System.Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        // The job-detail screen is a FormStandard, which Mono cannot create. The job screen opens it with its own
        // detail table (FormJobManager.OpenJobDetForm); a new line takes the level of the job's first line: lines
        // at assembly level (drawing and assembly, no part) close the part field and require the assembly.
        [Fact]
        public void A_new_line_of_an_assembly_level_job_closes_the_part_field()
        {
            var form = (FormJobDet)FormatterServices.GetUninitializedObject(typeof(FormJobDet));
            form.dbstbDrawing = new DBSearchTextBox();
            form.dbstbAssembly = new DBSearchTextBox();
            form.dbstbPart = new DBSearchTextBox();
            form.iiQuantity = new ElnoRa.SpIntegerInput();
            var manager = (FormJobDetManager)FormatterServices.GetUninitializedObject(typeof(FormJobDetManager));
            SetBaseField(manager, "form", form);
            var required = new ChampObligatoire();
            SetBaseField(manager, "_champObligatoire", required);

            var dt = new NormeLin.SP_DataTable("JOBDET") { ConnectionObject = new NormeLin.MySQL.ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            foreach (string column in new[] { "LAN_ID", "JOB_ID", "DWG_ID", "ASS_ID", "PCE_ID" })
                dt.Columns.Add(column, typeof(int));
            dt.Rows.Add(1, 5, 10, 20, System.DBNull.Value);
            var table = new JobDet_Table(dt);
            manager.JobDetTable = table;
            manager.JOB_ID = 5;

            typeof(FormJobDetManager).GetMethod("New", Private, null, new[] { typeof(string) }, null).Invoke(manager, new object[] { "" });

            Assert.False(form.dbstbPart.Enabled);
            Assert.True(form.dbstbAssembly.Enabled);
            Assert.True(form.dbstbDrawing.Enabled);
            Assert.Equal(2, required.Count);
            Assert.Equal(2, table.Count);
        }
    }
}
