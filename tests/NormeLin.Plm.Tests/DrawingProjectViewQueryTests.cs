using NormeLin.Plm.Drawing;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class DrawingProjectViewQueryTests
    {
        [Fact]
        public void The_view_of_one_drawing_sums_its_done_quantity_over_the_phases_of_every_project()
        {
            string query = Drawing_Factory.sRequeteGetByDrawingIdForProjectView(42, true);

            Assert.Contains("and DWG_ID=42", query);
            Assert.DoesNotContain("PHA_COM_ID=-1", query);
            Assert.Contains("-1 IN (-1, PHA_COM_ID)", query);
            Assert.Contains("-1 IN (-1, BIP_COM_ID)", query);
        }
    }
}
