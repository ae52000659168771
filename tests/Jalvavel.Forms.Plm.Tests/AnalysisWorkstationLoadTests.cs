using System;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using ElnoRa.Chart.Pie;
using ElnoRa.Data.Alridex;
using Jalvavel.Forms.Plm.Analysis;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AnalysisWorkstationLoadTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The workstation load screen with its remaining and unsent buttons, the load tree and the two pie charts. Its
        // designer reads hidden strings, so the form stands uninitialized with the controls the button handlers touch;
        // the tree stands on its AdvTree base (its own columns read hidden strings), the charts are the manager's own.
        private static FormWorkstationLoadManager OpenManager(bool remainChecked, bool unsentChecked, out FormWorkstationLoad form, out PieChart remain, out PieChart unsent)
        {
            form = (FormWorkstationLoad)FormatterServices.GetUninitializedObject(typeof(FormWorkstationLoad));
            form.btnRemainWsLoad = new ButtonItem { Checked = remainChecked };
            form.btnUnsentWsLoad = new ButtonItem { Checked = unsentChecked };
            form.spWorkstationLoad1 = (SpWorkstationLoad)FormatterServices.GetUninitializedObject(typeof(SpWorkstationLoad));
            typeof(DevComponents.AdvTree.AdvTree).GetConstructor(Type.EmptyTypes).Invoke(form.spWorkstationLoad1, null);
            form.spWorkstationLoad1.ShowRemainValue = remainChecked;
            form.spWorkstationLoad1.ShowUnsentValue = unsentChecked;

            var manager = (FormWorkstationLoadManager)FormatterServices.GetUninitializedObject(typeof(FormWorkstationLoadManager));
            Type type = typeof(FormWorkstationLoadManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            remain = new PieChart { Visible = remainChecked };
            unsent = new PieChart { Visible = unsentChecked };
            typeof(FormWorkstationLoadManager).GetField("_chart", Private).SetValue(manager, remain);
            typeof(FormWorkstationLoadManager).GetField("_unsent", Private).SetValue(manager, unsent);
            return manager;
        }

        private static void Click(FormWorkstationLoadManager manager, string handler)
        {
            typeof(FormWorkstationLoadManager).GetMethod(handler, Private).Invoke(manager, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void The_only_shown_load_cannot_be_hidden()
        {
            var manager = OpenManager(true, false, out var form, out var remain, out _);

            Click(manager, "btnRemainWsLoad_Click");

            Assert.True(form.btnRemainWsLoad.Checked);
            Assert.True(remain.Visible);
            Assert.True(form.spWorkstationLoad1.ShowRemainValue);
        }

        [Fact]
        public void The_unsent_load_is_hidden_while_the_remaining_load_is_shown_and_shown_again()
        {
            var manager = OpenManager(true, true, out var form, out _, out var unsent);

            Click(manager, "btnUnsentWsLoad_Click");

            Assert.False(form.btnUnsentWsLoad.Checked);
            Assert.False(unsent.Visible);
            Assert.False(form.spWorkstationLoad1.ShowUnsentValue);
            Assert.Single(form.spWorkstationLoad1.Nodes);

            // the remaining load is now the only one shown: hiding it is refused, showing the unsent load again is not
            Click(manager, "btnRemainWsLoad_Click");
            Assert.True(form.btnRemainWsLoad.Checked);
            Click(manager, "btnUnsentWsLoad_Click");
            Assert.True(form.btnUnsentWsLoad.Checked);
            Assert.True(unsent.Visible);
            Assert.True(form.spWorkstationLoad1.ShowUnsentValue);
        }
    }
}
