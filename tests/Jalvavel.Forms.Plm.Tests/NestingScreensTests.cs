using System.Windows.Forms;
using Jalvavel.Forms.Plm.Nesting;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class NestingScreensTests
    {
        // The nesting filter dialog, as the nesting screen opens it (its filter handed in, then Load): Apply rebuilds the filter
        // from the checked rows only (an id held before and no longer checked goes), and closes with OK; Reset unchecks every
        // row without touching the filter. (Its lists are filled here as its load fills them: the id in the second column.)
        [Fact]
        public void Filter_is_rebuilt_from_the_checked_rows_on_apply()
        {
            var filter = new NestingFilter();
            filter.WorkstationList.Add(9);
            using (var manager = new FormConfigureNestingFilterManager(null))
            {
                manager.NestingFilter = filter;
                manager.Load();
                FormConfigureNestingFilter form = manager.Form;
                form.lstvWorkstation.Items.Add(new ListViewItem(new[] { "Saw", "4" }) { Checked = true });
                form.lstvWorkstation.Items.Add(new ListViewItem(new[] { "Drill", "9" }));
                form.lstvProfile.Items.Add(new ListViewItem(new[] { "HEA200", "12" }) { Checked = true });

                form.btnRAZ.RaiseClick();
                Assert.Empty(form.lstvWorkstation.CheckedItems);
                Assert.Equal(new[] { 9 }, filter.WorkstationList);

                form.lstvWorkstation.Items[0].Checked = true;
                form.lstvProfile.Items[0].Checked = true;
                form.btnApply.RaiseClick();

                Assert.Same(filter, manager.NestingFilter);
                Assert.Equal(new[] { 4 }, filter.WorkstationList);
                Assert.Equal(new[] { 12 }, filter.ProfileList);
                Assert.Empty(filter.MaterialList);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }
    }
}
