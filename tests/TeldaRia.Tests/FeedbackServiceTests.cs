using Jalvavel.Feedback;
using Xunit;

namespace TeldaRiaTests
{
    public class FeedbackServiceTests
    {
        [Fact]
        public void ForceDataCollection_StartsNoCollectorWhileTheServiceIsUnprotected()
        {
            // The feedback service's intake runs only behind its protection (licence) and database checks; before they
            // pass, a forced collection is refused with -1 and no collector thread starts.
            var service = new FeedbackService();

            Assert.False(service.CanRun);
            Assert.Equal(-1, service.ForceDataCollection());
        }
    }
}
