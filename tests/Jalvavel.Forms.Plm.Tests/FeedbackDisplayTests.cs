using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ElnoRa;
using Jalvavel.Forms.Plm.Feedback;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class FeedbackDisplayTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void SetField(object target, string name, object value)
        {
            Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        // The raw feedback screen as the feedback main screen opens it (a FormStandard, which Mono cannot create; its
        // grid stands unbuilt around its inner grid, as PhaseComposerTests does): a row whose processing count holds a
        // quarantine error shows INVALID, and a quantity mismatch flag colours its cell red.
        [Fact]
        public void A_quarantined_raw_row_shows_invalid_and_its_mismatch_in_red()
        {
            var dt = new NormeLin.SP_DataTable("FEEDBACK_FBK_RAW") { ConnectionObject = new NormeLin.MySQL.ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("FFR_GUID", typeof(string));
            dt.Columns.Add("FFR_BAR_MM", typeof(byte));
            dt.Columns.Add("FFR_PRC_CNT", typeof(int));
            dt.Rows.Add(Guid.NewGuid().ToString(), (byte)1, -3);
            var table = new FeedbackFbkRaw_Table(dt);

            var form = (FormFeedbackDisplay)FormatterServices.GetUninitializedObject(typeof(FormFeedbackDisplay));
            form.spdgvxFFR = (SP_DataGridView)FormatterServices.GetUninitializedObject(typeof(SP_DataGridView));
            var inner = new SP_DataGridViewX { AutoGenerateColumns = false, BindingContext = new BindingContext() };
            SetField(form.spdgvxFFR, "dataGridView", inner);
            SetField(form.spdgvxFFR, "editMode", true);
            inner.Columns.Add(new DataGridViewTextBoxColumn { Name = "FFR_BAR_MM", DataPropertyName = "FFR_BAR_MM" });
            inner.Columns.Add(new DataGridViewTextBoxColumn { Name = "FFR_PRC_CNT", DataPropertyName = "FFR_PRC_CNT" });
            inner.DataSource = table;
            var manager = (FormFeedbackDisplayManager)FormatterServices.GetUninitializedObject(typeof(FormFeedbackDisplayManager));
            SetField(manager, "form", form);
            SetField(manager, "colors", new[] { System.Drawing.Color.LightBlue, System.Drawing.Color.LightSteelBlue });
            SetField(manager, "allocatedColors", new System.Collections.Generic.Dictionary<Guid, System.Drawing.Color>());
            MethodInfo format = typeof(FormFeedbackDisplayManager).GetMethod("spdgvxFFR_CellFormatting", Private);

            var mismatch = new NormeLinGridViewCellFormattingEventArgs(new DataGridViewCellFormattingEventArgs(0, 0, (byte)1, typeof(string), new DataGridViewCellStyle()), default);
            format.Invoke(manager, new object[] { inner, mismatch });
            var count = new NormeLinGridViewCellFormattingEventArgs(new DataGridViewCellFormattingEventArgs(1, 0, -3, typeof(string), new DataGridViewCellStyle()), default);
            format.Invoke(manager, new object[] { inner, count });

            Assert.Equal(System.Drawing.Color.Red, mismatch.CellStyle.BackColor);
            Assert.Equal("INVALID", count.Value);
            Assert.StartsWith("Error ", inner.Rows[0].Cells[1].ToolTipText);
        }
    }
}
