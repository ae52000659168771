using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Analysis;
using Jalvavel.Forms.Plm.Analysis;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AnalysisBundleTrackingTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The bundle-tracking screen is a FormStandard, which Mono cannot create (and its manager stops at its first
        // state message, a text table that did not come): its rules run on the form's tab strip, levels and filter
        // selector, the manager built uninitialized over them.
        private static FormBundleTrackingManager Screen(out FormBundleTracking form)
        {
            form = (FormBundleTracking)FormatterServices.GetUninitializedObject(typeof(FormBundleTracking));
            form.spTabStrip1 = new SpTabStrip();
            form.btnLevelFilter = new ButtonLevel();
            form.btnLevelBundleTracking = new ButtonLevel();
            form.btnLevelItems = new ButtonLevel();
            form.spTabStrip1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { form.btnLevelFilter, form.btnLevelBundleTracking, form.btnLevelItems });
            form.BundleTrackingFilterSelector = new BundleTrackingFilterSelector();
            form.tsBtnSave = new DevComponents.DotNetBar.ButtonItem();
            var manager = (FormBundleTrackingManager)FormatterServices.GetUninitializedObject(typeof(FormBundleTrackingManager));
            Type type = typeof(FormBundleTrackingManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            return manager;
        }

        // A right click on the filter level from another level drops the project/contract/tooling filter (back to
        // every bundle of the company); a left click, or a right click while the filter level is shown, keeps it.
        [Fact]
        public void A_right_click_on_the_filter_level_from_another_level_shows_every_bundle_again()
        {
            var manager = Screen(out FormBundleTracking form);
            MethodInfo mouseDown = typeof(FormBundleTrackingManager).GetMethod("BtnLevelFilter_MouseDown", Private);

            form.BundleTrackingFilterSelector.Value = BundleTrackingFilter.Contract;
            form.spTabStrip1.SelectedTab = form.btnLevelFilter;
            mouseDown.Invoke(manager, new object[] { form.btnLevelFilter, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
            Assert.Equal(BundleTrackingFilter.Contract, form.BundleTrackingFilterSelector.Value);

            form.spTabStrip1.SelectedTab = form.btnLevelBundleTracking;
            mouseDown.Invoke(manager, new object[] { form.btnLevelFilter, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            Assert.Equal(BundleTrackingFilter.Contract, form.BundleTrackingFilterSelector.Value);

            mouseDown.Invoke(manager, new object[] { form.btnLevelFilter, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
            Assert.Equal(BundleTrackingFilter.None, form.BundleTrackingFilterSelector.Value);
        }

        [Fact]
        public void The_level_cannot_change_while_changes_are_unsaved()
        {
            var manager = Screen(out FormBundleTracking form);
            MethodInfo changing = typeof(FormBundleTrackingManager).GetMethod("SpTabStrip1_SelectedTabChanging", Private);

            form.tsBtnSave.Enabled = true;
            var change = new SelectedTabChangingEventArgs(form.btnLevelBundleTracking, form.btnLevelItems, false);
            changing.Invoke(manager, new object[] { null, change });
            Assert.True(change.Cancel);

            form.tsBtnSave.Enabled = false;
            change = new SelectedTabChangingEventArgs(form.btnLevelBundleTracking, form.btnLevelItems, false);
            changing.Invoke(manager, new object[] { null, change });
            Assert.False(change.Cancel);
        }

        // The alarms/messages dashboard control (nothing opens it) is made under Xvfb; a time point's label carries the
        // seconds as a duration, a point of another measure only its value and share.
        [Fact]
        public void The_alarms_control_labels_a_time_point_with_its_duration()
        {
            var control = new AlarmsAndMessagesControl();
            GC.SuppressFinalize(control);
            MethodInfo label = typeof(AlarmsAndMessagesControl).GetMethod("SetDataPointValueFull", Private);

            // the chart's DataPoint (System.Windows.Forms.DataVisualization, which this test project does not reference)
            Type pointType = label.GetParameters()[0].ParameterType;
            object point = Activator.CreateInstance(pointType);
            Func<string> text = () => (string)pointType.GetProperty("Label").GetValue(point);

            label.Invoke(control, new object[] { point, 3600.0, ChartMeasure.TimeSeconds, Color.Red });
            Assert.Equal("#VALY " + ConversionFunctions.TimeSpanToString(TimeSpan.FromHours(1), true, false, false) + " (#PERCENT{P})", text());
            Assert.Equal(Color.Red, (Color)pointType.GetProperty("BorderColor").GetValue(point));

            label.Invoke(control, new object[] { point, 0.0, ChartMeasure.TimeSeconds, Color.Red });
            Assert.Equal("#VALY  (#PERCENT{P})", text());

            label.Invoke(control, new object[] { point, 12.0, ChartMeasure.Count, Color.Blue });
            Assert.Equal("#VALY  (#PERCENT{P})", text());
        }
    }
}
