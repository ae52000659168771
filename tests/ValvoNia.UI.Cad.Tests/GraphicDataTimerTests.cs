using System.Threading;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Controls;
using Xunit;

namespace ValvoNia.UI.Cad.Tests
{
    public class GraphicDataTimerTests
    {
        [Fact]
        public void Elapsed_HandsItsDataOnOnce()
        {
            var data = new GraphicsData();
            int calls = 0;
            GraphicsData received = null;
            using (var done = new ManualResetEventSlim())
            using (var timer = new GraphicDataTimer(20) { Data = data })
            {
                timer.GraphicTimerElapsed += (sender, e) => { received = e.Data; Interlocked.Increment(ref calls); done.Set(); };
                timer.Start();
                Assert.True(done.Wait(5000));
                Thread.Sleep(150);
            }
            Assert.Same(data, received);
            Assert.Equal(1, calls);
        }
    }
}
