using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Plm.Analysis;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class WorkstationFbkDetailsTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The feedback details window (the workstations feedback screen opens it over its bars' binding source). Its
        // designer binds to controls that cannot take the binding under Mono, so the form stands uninitialized on its
        // Form base with the tab strip and comparison grid the handlers touch.
        private static FormWorkstationFbkDetailsManager Details(FeedbackFbkCsl_Row current, out FormWorkstationFbkDetails form)
        {
            form = (FormWorkstationFbkDetails)FormatterServices.GetUninitializedObject(typeof(FormWorkstationFbkDetails));
            typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
            form.tabStrip1 = new TabStrip();
            form.tiGeneral = new TabItem();
            form.tiCompare = new TabItem();
            form.tabStrip1.Tabs.Add(form.tiGeneral);
            form.tabStrip1.Tabs.Add(form.tiCompare);
            form.dgvCompare = new ElnoRa.SP_DataGridView();
            var manager = (FormWorkstationFbkDetailsManager)FormatterServices.GetUninitializedObject(typeof(FormWorkstationFbkDetailsManager));
            Type type = manager.GetType();
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            typeof(FormWorkstationFbkDetailsManager).GetField("feedbackFbkCslCurrent", Private).SetValue(manager, current);
            return manager;
        }

        private static FeedbackFbkCsl_Row Record(object bundleId)
        {
            var table = new DataTable("FEEDBACK_FBK_CSL");
            table.Columns.Add("FFC_ID", typeof(int));
            table.Columns.Add("FFC_NEST", typeof(string));
            table.Columns.Add("BDL_ID", typeof(int));
            table.Columns.Add("BAR_ID", typeof(int));
            table.Columns.Add("FFC_DAT_DEB", typeof(DateTime));
            table.Columns.Add("FFC_DAT_FIN", typeof(DateTime));
            table.Rows.Add(3, "N-7", bundleId, 9, new DateTime(2026, 2, 1, 8, 0, 0), new DateTime(2026, 2, 1, 9, 0, 0));
            return new FeedbackFbkCsl_Row(table.Rows[0]);
        }

        // With no current record (the source was emptied), choosing the comparison tab loads nothing.
        [Fact]
        public void Choosing_the_comparison_tab_with_no_current_record_loads_nothing()
        {
            var manager = Details(null, out FormWorkstationFbkDetails form);

            form.tabStrip1.SelectedTab = form.tiCompare;
            typeof(FormWorkstationFbkDetailsManager).GetMethod("HandleTabSelectedTabChanged", Private).Invoke(manager, new object[] { null, null });

            Assert.Null(form.dgvCompare.DataSource);
        }

        // The title names a bundle record as a bundle; a bar record (no bundle id) is titled by its nesting alone.
        [Fact]
        public void A_bundle_record_is_titled_as_a_bundle_and_a_bar_record_by_its_nesting()
        {
            MethodInfo setTitle = typeof(FormWorkstationFbkDetailsManager).GetMethod("SetTitle", Private);

            setTitle.Invoke(Details(Record(5), out FormWorkstationFbkDetails form), null);
            Assert.StartsWith(ValvoNia.Base.Traduction.TradWord("Bundle") + " - N-7 de ", form.Text);

            setTitle.Invoke(Details(Record(DBNull.Value), out form), null);
            Assert.StartsWith("N-7 de ", form.Text);
        }
    }
}
