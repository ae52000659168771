using System.Drawing;
using ElnoRa.Data.Alridex.CutCheckingZone;
using Jalvavel.Processes.Plm.CutChecking;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class CutCheckingZoneViewerTests
    {
        [Fact]
        public void The_viewer_draws_each_zone_of_its_manager_along_the_part()
        {
            var manager = new CutCheckingZoneManager { PartLength = 1000 };
            var zone = manager.GetNewZone();
            zone.MinDef = "250";
            zone.MaxDef = "500";
            manager.ZoneDefList.Add(zone);
            var viewer = new CutCheckingZoneViewer { Size = new Size(202, 10), ZoneManager = manager };

            using (var bitmap = new Bitmap(202, 10))
            {
                viewer.DrawToBitmap(bitmap, new Rectangle(0, 0, 202, 10));
                // Inside the border the 200 pixels stand for the 1000 mm: the zone covers 50 to 100.
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(75, 5).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(30, 5).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(120, 5).ToArgb());
            }
        }
    }
}
