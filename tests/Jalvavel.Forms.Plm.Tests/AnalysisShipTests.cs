using System;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Plan;
using Jalvavel.Forms.Plm.Analysis;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AnalysisShipTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The ship analysis screen is a FormStandard, which Mono cannot create (and its constructor reads the saved
        // configuration): its rules run on the form's tab strip, levels, period selector and buttons, the manager built
        // uninitialized over them.
        private static FormShipAnalysisManager Screen(out FormShipAnalysis form)
        {
            form = (FormShipAnalysis)FormatterServices.GetUninitializedObject(typeof(FormShipAnalysis));
            form.spTabStrip1 = new SpTabStrip();
            form.btnLevelCarriage = new ButtonLevel();
            form.btnLevelShipment = new ButtonLevel();
            form.spTabStrip1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { form.btnLevelCarriage, form.btnLevelShipment });
            form.periodSelector = new PeriodSelector();
            form.btnGraphics = new ButtonItem();
            form.tsBtnSave = new ButtonItem();
            var manager = (FormShipAnalysisManager)FormatterServices.GetUninitializedObject(typeof(FormShipAnalysisManager));
            Type type = typeof(FormShipAnalysisManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
        }

        // A new period takes the screen back from the parcels of a pallet to the pallets; clearing the selector (no
        // period) reloads nothing. (A grid load is running and the charts are hidden, so no query starts.)
        [Fact]
        public void A_new_period_goes_back_to_the_pallets_and_clearing_it_does_nothing()
        {
            var manager = Screen(out FormShipAnalysis form);
            typeof(FormShipAnalysisManager).GetField("isAutoLoad", Private).SetValue(manager, true);
            form.btnGraphics.Checked = false;
            MethodInfo valueChanged = typeof(FormShipAnalysisManager).GetMethod("periodSelector_ValueChanged", Private);

            form.spTabStrip1.SelectedTab = form.btnLevelShipment;
            form.periodSelector.Value = CalendarView.Null;
            valueChanged.Invoke(manager, new object[] { null, EventArgs.Empty });
            Assert.Same(form.btnLevelShipment, form.spTabStrip1.SelectedTab);

            form.periodSelector.Value = CalendarView.Month;
            valueChanged.Invoke(manager, new object[] { null, EventArgs.Empty });
            Assert.Same(form.btnLevelCarriage, form.spTabStrip1.SelectedTab);
        }

        [Fact]
        public void The_level_cannot_change_while_changes_are_unsaved()
        {
            var manager = Screen(out FormShipAnalysis form);
            MethodInfo changing = typeof(FormShipAnalysisManager).GetMethod("tabStrip_SelectedTabChanging", Private);

            form.tsBtnSave.Enabled = true;
            var change = new SelectedTabChangingEventArgs(form.btnLevelCarriage, form.btnLevelShipment, false);
            changing.Invoke(manager, new object[] { null, change });
            Assert.True(change.Cancel);

            form.tsBtnSave.Enabled = false;
            change = new SelectedTabChangingEventArgs(form.btnLevelCarriage, form.btnLevelShipment, false);
            changing.Invoke(manager, new object[] { null, change });
            Assert.False(change.Cancel);
        }

        // The weight chart's interval list: day, week, month at the indexes of their CalendarView values (the chart reads
        // the index as the view), week chosen; built once.
        [Fact]
        public void The_interval_list_follows_the_calendar_views_and_is_built_once()
        {
            var manager = Screen(out FormShipAnalysis form);
            MethodInfo build = typeof(FormShipAnalysisManager).GetMethod("BuildComboList", Private);
            var list = new ComboBoxItem();

            build.Invoke(manager, new object[] { list });
            build.Invoke(manager, new object[] { list });

            Assert.Equal(3, list.Items.Count);
            foreach (CalendarView view in new[] { CalendarView.Day, CalendarView.Week, CalendarView.Month })
                Assert.Equal(view, ((ComboItem)list.Items[(int)view]).Value);
            Assert.Equal((int)CalendarView.Week, list.SelectedIndex);
        }
    }
}
