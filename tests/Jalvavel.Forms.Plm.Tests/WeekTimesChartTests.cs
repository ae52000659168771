using System;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms.Plm.Analysis.Workstation;
using NormeLin.Plm.Ws;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class WeekTimesChartTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The week times chart as the workstations feedback screen opens it (for a workstation, the toolbar's dates and
        // its workstation table). Its designer reads hidden strings, so the form stands on its base window with its
        // close button, panel and chart worker, the manager uninitialized over the caller's values, and the chart
        // disabled as the manager's constructor leaves it; the workstation table stands unbuilt (its columns read hidden
        // strings). On Shown the chart loads synchronously; the load fails on the table, and the chart must be enabled
        // again all the same.
        [Fact]
        public void The_week_times_chart_is_enabled_again_when_its_load_fails()
        {
            var form = (FormWsWeekTimes)FormatterServices.GetUninitializedObject(typeof(FormWsWeekTimes));
            typeof(FormWsWeekTimes).BaseType.GetConstructor(Type.EmptyTypes).Invoke(form, null);
            form.btnClose = new ButtonItem();
            form.pnlPrincipal = new PanelEx();
            form.bgwChart1 = new BackgroundWorkerChart();
            form.pnlPrincipal.Controls.Add(form.bgwChart1);
            form.Controls.Add(form.pnlPrincipal);
            form.bgwChart1.Enabled = false;

            var manager = (FormWsWeekTimesManager)FormatterServices.GetUninitializedObject(typeof(FormWsWeekTimesManager));
            Type type = typeof(FormWsWeekTimesManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            typeof(FormWsWeekTimesManager).GetField("wsId", Private).SetValue(manager, 7);
            typeof(FormWsWeekTimesManager).GetField("startDate", Private).SetValue(manager, new DateTime(2026, 1, 5));
            typeof(FormWsWeekTimesManager).GetField("endDate", Private).SetValue(manager, new DateTime(2026, 2, 1));
            typeof(FormWsWeekTimesManager).GetField("wsTable", Private).SetValue(manager, (Ws_Table)FormatterServices.GetUninitializedObject(typeof(Ws_Table)));
            typeof(FormWsWeekTimesManager).GetMethod("HandleEvents", Private).Invoke(manager, null);

            typeof(System.Windows.Forms.Form).GetMethod("OnShown", Private).Invoke(form, new object[] { EventArgs.Empty });

            Assert.False(form.bgwChart1.IsBusy);
            Assert.True(form.bgwChart1.Enabled);
        }
    }
}
