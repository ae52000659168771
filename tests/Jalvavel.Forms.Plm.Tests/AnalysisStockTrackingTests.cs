using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Analysis;
using Jalvavel.Forms.Plm.Analysis;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class AnalysisStockTrackingTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The stock-tracking screen is a FormStandard, which Mono cannot create (and its manager stops at its first
        // progress text, a text table that did not come): its level buttons' rule runs on the form's tab strip and filter
        // selector. A right click on the filter level from another tab removes the project or contract filter; a left
        // click, or a right click on the filter level's own tab, keeps it.
        [Fact]
        public void A_right_click_on_the_filter_level_from_another_tab_removes_the_filter()
        {
            var form = (FormStockTracking)FormatterServices.GetUninitializedObject(typeof(FormStockTracking));
            form.spTabStrip1 = new SpTabStrip();
            form.btnLevelFilter = new ButtonLevel();
            form.btnLevelCasting = new ButtonLevel();
            form.spTabStrip1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { form.btnLevelFilter, form.btnLevelCasting });
            form.stockTrackingFilterSelector = new StockTrackingFilterSelector();
            var manager = FormatterServices.GetUninitializedObject(typeof(FormStockTrackingManager));
            System.Type type = typeof(FormStockTrackingManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            MethodInfo mouseDown = typeof(FormStockTrackingManager).GetMethod("BtnLevelFilter_MouseDown", Private);

            form.stockTrackingFilterSelector.Value = StockTrackingFilter.Project;
            form.spTabStrip1.SelectedTab = form.btnLevelFilter;
            mouseDown.Invoke(manager, new object[] { form.btnLevelFilter, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
            Assert.Equal(StockTrackingFilter.Project, form.stockTrackingFilterSelector.Value);

            form.spTabStrip1.SelectedTab = form.btnLevelCasting;
            mouseDown.Invoke(manager, new object[] { form.btnLevelFilter, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            Assert.Equal(StockTrackingFilter.Project, form.stockTrackingFilterSelector.Value);

            mouseDown.Invoke(manager, new object[] { form.btnLevelFilter, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
            Assert.Equal(StockTrackingFilter.None, form.stockTrackingFilterSelector.Value);
        }
    }
}
