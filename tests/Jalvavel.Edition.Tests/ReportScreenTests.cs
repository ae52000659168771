using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using NormeLin.Base.Filter;
using Xunit;

namespace Jalvavel.Edition.Tests
{
    // The report screen (FormReportManager) and its general filter (ReportFilterControl), as the screens of 053 open them.
    // The screen is a FormStandard, which Mono cannot create (user32 GetActiveWindow): its manager's rules run on the controls alone.
    public class ReportScreenTests
    {
        private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static void Set(object target, string name, object value)
        {
            Type type = target.GetType();
            while (type.GetField(name, Fields) == null)
                type = type.BaseType;
            type.GetField(name, Fields).SetValue(target, value);
        }

        private static T Get<T>(object target, string name)
        {
            Type type = target.GetType();
            while (type.GetField(name, Fields) == null)
                type = type.BaseType;
            return (T)type.GetField(name, Fields).GetValue(target);
        }

        private static FormReportManager Manager(FormReport form, ReportContext context)
        {
            var manager = (FormReportManager)FormatterServices.GetUninitializedObject(typeof(FormReportManager));
            Set(manager, "form", form);
            Set(manager, "usingContext", context);
            return manager;
        }

        private static void Raise(FormReportManager manager, string handler, object sender, EventArgs e)
        {
            typeof(FormReportManager).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, new[] { sender, e });
        }

        [Fact]
        public void A_weight_button_is_the_only_one_checked_and_its_kind_is_the_reports_weight_parameter()
        {
            var form = (FormReport)FormatterServices.GetUninitializedObject(typeof(FormReport));
            var weight = new ButtonItem();
            var buttons = new Dictionary<string, ButtonItem>();
            foreach (string name in new[] { "btnSetWeightNet", "btnSetWeightGross", "btnSetWeightCAD", "btnSetWeightCustomer" })
            {
                buttons[name] = new ButtonItem { Text = name.Substring(12) + " weight" };
                weight.SubItems.Add(buttons[name]);
                Set(form, name, buttons[name]);
            }
            Set(form, "btnSetWeight", weight);
            var context = new ReportContext();
            FormReportManager manager = Manager(form, context);
            buttons["btnSetWeightNet"].Checked = true;

            Raise(manager, "buttonItemWeight_Click", buttons["btnSetWeightGross"], EventArgs.Empty);
            Assert.True(buttons["btnSetWeightGross"].Checked);
            Assert.False(buttons["btnSetWeightNet"].Checked);
            Assert.Equal("Gross weight", weight.Text);
            Assert.Equal("Gross", context.GetParam("Param.Weight").Value);

            // A second choice replaces the parameter's kind; with no order ("Default") in the context, no order is changed.
            Raise(manager, "buttonItemWeight_Click", buttons["btnSetWeightCAD"], EventArgs.Empty);
            Assert.False(buttons["btnSetWeightGross"].Checked);
            Assert.Equal("CAD", context.GetParam("Param.Weight").Value);
            Assert.Equal("CAD", Get<string>(manager, "previousWeightType"));
        }

        [Fact]
        public void The_export_buttons_are_enabled_only_while_a_report_is_checked()
        {
            var form = (FormReport)FormatterServices.GetUninitializedObject(typeof(FormReport));
            // The report list's own set-up reads hidden strings, whose resources did not come: only its ListView part is built.
            var list = (ListView)FormatterServices.GetUninitializedObject(typeof(FormReport).Assembly.GetType("Jalvavel.Edition.ListViewForReport"));
            typeof(ListView).GetConstructor(Type.EmptyTypes).Invoke(list, null);
            list.CheckBoxes = true;
            var item = new ListViewItem("Delivery note");
            list.Items.Add(item);
            list.Items.Add(new ListViewItem("Packing list"));
            Set(form, "lvReport", list);
            var exports = new List<ButtonItem>();
            foreach (string name in new[] { "btnWord", "btnPdf", "btnPrint", "btnExcel" })
            {
                var button = new ButtonItem { Enabled = false };
                exports.Add(button);
                Set(form, name, button);
            }
            FormReportManager manager = Manager(form, new ReportContext());

            item.Checked = true;
            Raise(manager, "lvReport_ItemChecked", list, new ItemCheckedEventArgs(item));
            Assert.All(exports, b => Assert.True(b.Enabled));

            item.Checked = false;
            Raise(manager, "lvReport_ItemChecked", list, new ItemCheckedEventArgs(item));
            Assert.All(exports, b => Assert.False(b.Enabled));
        }

        [Fact]
        public void Resetting_the_filter_unticks_its_criteria_clears_the_text_boxes_and_unticks_the_root_nodes()
        {
            // The control's constructor reads the language list through hidden strings, whose resources did not come:
            // its rules run on its tree and text boxes alone.
            var control = (ReportFilterControl)FormatterServices.GetUninitializedObject(typeof(ReportFilterControl));
            var tree = new ElnoRa.SpTreeView();
            var root = new DevComponents.AdvTree.Node("Drawing") { CheckBoxVisible = true };
            tree.Nodes.Add(root);
            Set(control, "criteriaTree", tree);
            foreach (string n in new[] { "1", "2", "3" })
            {
                Set(control, "textBox" + n, new ElnoRa.SPTextBox());
                Set(control, "textNode" + n, new DevComponents.AdvTree.Node());
            }
            var filter = new FilterBase(1);
            var drawing = new FilterStringCriteria(FilterDataType.Drawing, "") { Check = true };
            filter.CriteriaList.Add(drawing.Type, drawing);
            Set(control, "filter", filter);
            var textBox = Get<ElnoRa.SPTextBox>(control, "textBox1");
            var textNode = Get<DevComponents.AdvTree.Node>(control, "textNode1");
            MethodInfo textChanged = typeof(ReportFilterControl).GetMethod("OnTextBox1TextChanged", BindingFlags.Instance | BindingFlags.NonPublic);
            textBox.TextChanged += (s, e) => textChanged.Invoke(control, new[] { s, e });

            textBox.Text = "  ";
            Assert.False(textNode.Checked);
            textBox.Text = "IPE 200";
            Assert.True(textNode.Checked);
            root.Checked = true;

            control.Reset();
            Assert.False(drawing.Check);
            Assert.Equal(string.Empty, textBox.Text);
            Assert.False(textNode.Checked);
            Assert.False(root.Checked);
        }

        [Fact]
        public void The_typed_default_folder_and_prefix_go_to_every_report_and_a_cancel_clears_them()
        {
            var table = new System.Data.DataTable("REPORT");
            foreach (string column in new[] { "REP_ID", "REP_NAM", "REP_FLG_PERSO", "REP_RPT_FILE" })
                table.Columns.Add(column);
            var items = new List<ListViewReportItem>();
            foreach (string name in new[] { "Delivery note", "Packing list" })
            {
                System.Data.DataRow row = table.Rows.Add(items.Count + 1, name, 0, name + ".rpt");
                items.Add(new ListViewReportItem(new ReportCRFull_Row(row)));
            }
            items[0].SelectedExportPath = "/tmp";
            var form = (FormSelectExportPath)FormatterServices.GetUninitializedObject(typeof(FormSelectExportPath));
            Set(form, "ptbDefaultPath", new ElnoRa.PathTextBox());
            Set(form, "tbPrefix", new TextBox());
            Type managerType = typeof(FormSelectExportPathManager);
            object manager = FormatterServices.GetUninitializedObject(managerType);
            Set(manager, "form", form);
            Set(manager, "bsListViewReportItem", new ValvoNia.Base.Collections.SortableBindingList<ListViewReportItem>(items.ToArray()));
            MethodInfo Handler(string name) => managerType.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);

            Get<ElnoRa.PathTextBox>(form, "ptbDefaultPath").Text = "/srv/reports";
            Handler("PtbDefaultPathTextchanged").Invoke(manager, new object[] { null, EventArgs.Empty });
            Get<TextBox>(form, "tbPrefix").Text = "P42_";
            Handler("HandleTbPrefixTextChanged").Invoke(manager, new object[] { null, EventArgs.Empty });
            Assert.All(items, i => Assert.Equal("/srv/reports", i.DefaultExportPath));
            Assert.All(items, i => Assert.Equal("P42_", i.DefaultExportPrefix));

            Handler("Exclude").Invoke(manager, null);
            Assert.All(items, i => Assert.Null(i.DefaultExportPath));
            Assert.All(items, i => Assert.Null(i.DefaultExportPrefix));
            Assert.Null(Get<string>(items[0], "_selectedExportPath"));
        }
    }
}
