using System.Reflection;
using ElnoRa.Graphics.Preview;
using ElnoRa.Graphics.Preview.PartPreview;
using ElnoRa.Graphics.WorkUnits;
using Xunit;

namespace ElnoRa.Graphics.Tests
{
    public class WorkUnitAbortTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // An abort asked for during a run is seen by every later check of the run, not by the first one only.
        [Fact]
        public void An_abort_stops_every_later_step_of_the_run()
        {
            using (var control = new PreviewControl())
            {
                var unit = new PartPreviewEyeshotCam2DWorkUnit2D(new PartPreviewEyeshotCam2DViewport(new PartPreviewManager(control)));
                MethodInfo isCanceled = typeof(GraphicWorkUnit2D).GetMethod("IsCanceled", Private);

                unit.Abort();

                Assert.True((bool)isCanceled.Invoke(unit, null));
                Assert.True((bool)isCanceled.Invoke(unit, null));
            }
        }
    }
}
