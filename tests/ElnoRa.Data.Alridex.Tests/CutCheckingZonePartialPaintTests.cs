using System.Drawing;
using System.Windows.Forms;
using ElnoRa.Data.Alridex.CutCheckingZone;
using Jalvavel.Processes.Plm.CutChecking;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class CutCheckingZonePartialPaintTests
    {
        private sealed class Viewer : CutCheckingZoneViewer
        {
            public void Paint(System.Drawing.Graphics graphics, Rectangle clip) => OnPaint(new PaintEventArgs(graphics, clip));
        }

        [Fact]
        public void A_partial_repaint_draws_the_zones_at_the_scale_of_the_whole_strip()
        {
            var manager = new CutCheckingZoneManager { PartLength = 1000 };
            var zone = manager.GetNewZone();
            zone.MinDef = "250";
            zone.MaxDef = "500";
            manager.ZoneDefList.Add(zone);

            using (var viewer = new Viewer { Size = new Size(202, 10), ZoneManager = manager })
            using (var bitmap = new Bitmap(202, 10))
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                // Another window uncovers the right half only: the zone still covers pixels 51 to 101.
                viewer.Paint(graphics, new Rectangle(100, 0, 102, 10));
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(75, 5).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(140, 5).ToArgb());
            }
        }
    }
}
