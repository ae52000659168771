using System.Drawing;
using System.Windows.Forms;
using ElnoRa.Data.Alridex.LayoutGamme;
using ElnoRa.Data.Alridex.LayoutGamme.Serialization;
using Xunit;

namespace ElnoRa.Data.Alridex.Tests
{
    public class StartPointDragTests
    {
        private class DraggedStartPoint : StartPoint
        {
            public DraggedStartPoint(StartPointXmlSerialize startPointXmlSerialize) : base(startPointXmlSerialize)
            {
            }

            public void Press(int x, int y) => OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));

            public void Drag(int x, int y) => OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0));
        }

        [Fact]
        public void A_start_point_pressed_on_its_body_follows_the_mouse()
        {
            var manager = new LayoutManager();
            var layout = new Layout();
            manager.Add(layout);
            layout.LayoutXmlSerialize = new LayoutXmlSerialize();
            var startPoint = new DraggedStartPoint(layout.LayoutXmlSerialize.GetNewStartPointXmlSerialize());
            layout.Controls.Add(startPoint);
            startPoint.Location = new Point(100, 100);

            // The press lands on the node's corner, away from the small connector square at its centre.
            startPoint.Press(10, 10);
            startPoint.Drag(30, 15);

            Assert.Equal(new Point(120, 105), startPoint.Location);
        }
    }
}
