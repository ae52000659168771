using System.Reflection;
using DevComponents.DotNetBar.Controls;
using Xunit;
using CamExportOptions = Jalvavel.Interfaces.Plm.Cam.ExportOptions;
using CamFormExportOptionsManager = Jalvavel.Interfaces.Plm.Cam.FormExportOptionsManager;

namespace Jalvavel.Interfaces.Plm.Tests
{
    // The 3DCUT export link is not in the build yet (it tells a production export by 082's ExportToProductionProcess, out);
    // its options screen is, and is opened here as the link's ShowDialogOptions opens it (the manager over the stored
    // options, then Load): a cutting-sheet grouping (3) locks the drawing prefix, which names one file per drawing.
    public class CamExportTests
    {
        private static bool PrefixBoxEnabled(int grouping)
        {
            CamExportOptions options = new CamExportOptions();
            options.DataGrouping = grouping;
            using (CamFormExportOptionsManager manager = new CamFormExportOptionsManager(options, false))
            {
                manager.Load();
                object form = manager.GetType().GetProperty("Form", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(manager);
                CheckBoxX box = (CheckBoxX)form.GetType().GetField("chbDrawingPrefix", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                return box.Enabled;
            }
        }

        [Fact]
        public void The_options_screen_locks_the_drawing_prefix_for_a_cutting_sheet_grouping_only()
        {
            Assert.False(PrefixBoxEnabled(3));
            Assert.True(PrefixBoxEnabled(0));
        }
    }
}
