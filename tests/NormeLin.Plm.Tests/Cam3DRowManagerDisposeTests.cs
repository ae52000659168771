using NormeLin.Plm.Cam3D;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class Cam3DRowManagerDisposeTests
    {
        [Fact]
        public void A_row_manager_without_a_table_can_be_disposed_twice()
        {
            var manager = new Cam3DBenchManager();

            manager.Dispose();
            manager.Dispose();

            Assert.True(manager.Disposed);
        }
    }
}
